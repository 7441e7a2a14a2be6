/*
 * Holds four general device settings as integers and maps them to and from a General element that
 * has one child element per setting. Load starts with the reader on the General start tag and
 * consumes the reader up to its end tag, taking each value from the attribute on the matching
 * child. Save writes the same layout back, and Copy and Equal cover the same four fields.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    /// <summary>
    /// 全般
    /// </summary>
    public class ProfileGeneral
	{
		//XML要素名
        public static readonly string ELEMENT_ROOT = "General";
        /// <summary>
        /// Each child element has one attribute. ButtonClickSuppression and VolumeControl use
        /// enable, BeepSound uses beep, and PowerMode uses mode.
        /// </summary>
        private readonly string ELEMENT_BUTTONCLICKSUPPRESSION = "ButtonClickSuppression";
        private readonly string ELEMENT_BEEPSOUND = "BeepSound";
        private readonly string ELEMENT_POWERMODE = "PowerMode";
        private readonly string ELEMENT_VOLUMECONTROL = "VolumeControl";

		//XML属性名
		private readonly string ATTRIBUTE_ENABLE = "enable";
		private readonly string ATTRIBUTE_BEEP = "beep";
		private readonly string ATTRIBUTE_MODE = "mode";

		//タクトスイッチクリック抑制
		public int buttonClickSuppression;
        //操作音
        public int beepSound;
        //電源動作モード
        public int powerMode;
        //本体ボリューム調整
        public int volumeControl;

        /// <summary>
        /// 全般設定(XML)をロードする
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool Load(XmlTextReader reader)
        {
            // bTarget is set when the General start tag is seen and cleared at its end tag. If
            // Load starts on any other node, bTarget stays false and the loop body runs once.
            bool bTarget = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // The element flags are reset at every start tag, so an attribute counts
                        // only on its own element. Both buttonClickSuppression and volumeControl
                        // read an attribute named enable, and these flags are what tell them
                        // apart.
                        bool bButton = false;
                        bool bBeep = false;
                        bool bPower = false;
                        bool bVolume = false;
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            bTarget = true;
                        }
                        if (reader.Name == ELEMENT_BUTTONCLICKSUPPRESSION)
                        {
                            bButton = true;
                        }

                        if (reader.Name == ELEMENT_BEEPSOUND)
                        {
                            //操作音
                            bBeep = true;
                        }
                        if (reader.Name == ELEMENT_POWERMODE)
                        {
                            //電源動作モード
                            bPower = true;
                        }
                        if (reader.Name == ELEMENT_VOLUMECONTROL)
                        {
                            //本体ボリューム調整
                            bVolume = true;
                        }

                        // Moving onto attributes does not upset the outer loop, because the next
                        // Read goes from the attribute to the node after its element.
                        if (reader.MoveToFirstAttribute())
                        {
                            do
                            {
                                if ((bButton == true) && (reader.Name == ATTRIBUTE_ENABLE))
                                {
                                    // Text that is not an integer makes int.Parse throw
                                    // FormatException, which propagates out of Load. A missing
                                    // attribute leaves the field unchanged.
                                    buttonClickSuppression = int.Parse(reader.Value);
                                }

                                if ((bBeep == true) && (reader.Name == ATTRIBUTE_BEEP))
                                {
                                    beepSound = int.Parse(reader.Value);
                                }
                                if ((bPower == true) && (reader.Name == ATTRIBUTE_MODE))
                                {
                                    powerMode = int.Parse(reader.Value);
                                }
                                if ((bVolume == true) && (reader.Name == ATTRIBUTE_ENABLE))
                                {
                                    volumeControl = int.Parse(reader.Value);
                                }

                            } while (reader.MoveToNextAttribute());
                        }

                        break;

                    case XmlNodeType.EndElement:
                        // The loop condition tests bTarget before calling Read, so after this end
                        // tag nothing more is read and the reader is left on General's end tag.
                        // Only a separate end tag clears bTarget; Save always writes children, so
                        // General is never self-closing.
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            bTarget = false;
                        }
                        break;
                }
            } while ((bTarget == true) && (reader.Read()));


            //ここまで来ればtrue
            return true;
        }

        /// <summary>
        /// 全般設定(XML)をセーブする
        /// </summary>
        /// <param name="xmlWriter"></param>
        /// <returns></returns>
        public bool Save(XmlTextWriter xmlWriter)
        {

            // Children are written in a fixed order, but Load matches them by name, so their order
            // in the file does not matter.
            xmlWriter.WriteStartElement(ELEMENT_ROOT);

            //タクトスイッチクリック抑制
            xmlWriter.WriteStartElement(ELEMENT_BUTTONCLICKSUPPRESSION);
            // Values are written as plain integer text, the form that int.Parse in Load reads
            // back.
            xmlWriter.WriteAttributeString(ATTRIBUTE_ENABLE, this.buttonClickSuppression.ToString());
            xmlWriter.WriteEndElement();

            //操作音
            xmlWriter.WriteStartElement(ELEMENT_BEEPSOUND);
            xmlWriter.WriteAttributeString(ATTRIBUTE_BEEP, this.beepSound.ToString());
            xmlWriter.WriteEndElement();

            //電源動作モード
            xmlWriter.WriteStartElement(ELEMENT_POWERMODE);
            xmlWriter.WriteAttributeString(ATTRIBUTE_MODE, this.powerMode.ToString());
            xmlWriter.WriteEndElement();

            //本体ボリューム調整
            xmlWriter.WriteStartElement(ELEMENT_VOLUMECONTROL);
            xmlWriter.WriteAttributeString(ATTRIBUTE_ENABLE, this.volumeControl.ToString());
            xmlWriter.WriteEndElement();

            // Closes General; the caller owns the writer and the enclosing document.
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// 設定を複製する
        /// </summary>
        /// <param name="srcGeneral">コピー元</param>
        public void Copy(ProfileGeneral srcGeneral)
        {
            buttonClickSuppression = srcGeneral.buttonClickSuppression;
            beepSound = srcGeneral.beepSound;
            powerMode = srcGeneral.powerMode;
            volumeControl = srcGeneral.volumeControl;
        }

        /// <summary>
        /// 等しいかチェック
        /// </summary>
        /// <param name="srcGeneral">チェック対象</param>
        /// <returns>等しい:true</returns>
        public bool Equal(ProfileGeneral srcGeneral)
        {
            // Compares the same four fields that Copy sets and returns false at the first
            // difference.
            if (buttonClickSuppression != srcGeneral.buttonClickSuppression)
            {
                return false;
            }
            if (beepSound != srcGeneral.beepSound)
            {
                return false;
            }
            if (powerMode != srcGeneral.powerMode)
            {
                return false;
            }
            if (volumeControl != srcGeneral.volumeControl)
            {
                return false;
            }

            return true;
        }
    }
}
