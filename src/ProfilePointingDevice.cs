/*
 * Holds pointing-device settings as three integers: a click-lock time, plus a trackball enable
 * flag and speed. They are read and written under a PointingDevice element with ClickLock and
 * Trackball children. Load walks the reader from the PointingDevice start tag to its end tag, and
 * Save writes the same two children. Copy and Equal handle the same three fields.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    //*********************************************************
    // ポインティングデバイス設定
    //*********************************************************
    public class ProfilePointingDevice
    {
        //XML要素名
        public static readonly string ELEMENT_ROOT = "PointingDevice";
        /// <summary>
        /// The element and attribute names are protected rather than private, so a derived class
        /// can use the same names.
        /// </summary>
        protected readonly string ELEMENT_CLICKLOCK = "ClickLock";
        protected readonly string ELEMENT_TRACKBALL = "Trackball";

        //XML属性名
        protected readonly string ATTRIBUTE_TIME = "time";
        protected readonly string ATTRIBUTE_ENABLE = "enable";
        protected readonly string ATTRIBUTE_SPEED = "speed";

        //プロパティ
        //クリックロック
        public int clickLock;
        //トラックボール
        public int trackballEnable;
        public int trackballSpeed;

        /// <summary>
        /// ポインティングデバイス設定(XML)をロードする
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public bool Load(XmlTextReader reader)
        {
            // bTarget is set at the PointingDevice start tag and cleared at its end tag. Entering
            // on any other node runs the loop body once and returns.
            bool bTarget = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // The flags are reset at each start tag, so an attribute is read only from
                        // the element it belongs to.
                        bool bClick = false;
                        bool bTrack = false;
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            bTarget = true;
                        }
                        if (reader.Name == ELEMENT_CLICKLOCK)
                        {
                            bClick = true;
                        }

                        if (reader.Name == ELEMENT_TRACKBALL)
                        {
                            bTrack = true;
                        }

                        if (reader.MoveToFirstAttribute())
                        {
                            do
                            {
                                // ClickLock's time goes to clickLock, and Trackball's enable and
                                // speed go to the two trackball fields. Text that is not an
                                // integer makes int.Parse throw FormatException.
                                if ((bClick == true) && (reader.Name == ATTRIBUTE_TIME))
                                {
                                    clickLock = int.Parse(reader.Value);
                                }
                                if ((bTrack == true) && (reader.Name == ATTRIBUTE_ENABLE))
                                {
                                    trackballEnable = int.Parse(reader.Value);
                                }
                                if ((bTrack == true) && (reader.Name == ATTRIBUTE_SPEED))
                                {
                                    trackballSpeed = int.Parse(reader.Value);
                                }
                            } while (reader.MoveToNextAttribute());
                        }

                        break;

                    case XmlNodeType.EndElement:
                        // bTarget is checked before Read, so the reader is left on
                        // PointingDevice's end tag. Save always gives the element children, so it
                        // never arrives self-closing.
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
        /// ポインティングデバイス設定(XML)をセーブする
        /// </summary>
        /// <param name="xmlWriter"></param>
        /// <returns></returns>
        public bool Save(XmlTextWriter xmlWriter)
        {

            // Writes PointingDevice with ClickLock(time) and Trackball(enable, speed) as integer
            // text, the form Load parses back.
            xmlWriter.WriteStartElement(ELEMENT_ROOT);

            xmlWriter.WriteStartElement(ELEMENT_CLICKLOCK);
            xmlWriter.WriteAttributeString(ATTRIBUTE_TIME, clickLock.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_TRACKBALL);
            xmlWriter.WriteAttributeString(ATTRIBUTE_ENABLE, trackballEnable.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_SPEED, trackballSpeed.ToString());
            xmlWriter.WriteEndElement();

            // Closes PointingDevice; the caller keeps ownership of the writer.
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// 設定を複製する
        /// </summary>
        /// <param name="srcPointingDevice">コピー元</param>
        public void Copy(ProfilePointingDevice srcPointingDevice)
        {
            // Copies all three fields that Equal compares.
            clickLock = srcPointingDevice.clickLock;
            trackballEnable = srcPointingDevice.trackballEnable;
            trackballSpeed = srcPointingDevice.trackballSpeed;
        }

        /// <summary>
        /// 等しいかチェック
        /// </summary>
        /// <param name="srcPointingDevice">チェック対象</param>
        /// <returns>等しい:true</returns>
        public bool Equal(ProfilePointingDevice srcPointingDevice)
        {
            // Returns false at the first differing field, otherwise true.
            if (clickLock != srcPointingDevice.clickLock)
            {
                return false;
            }
            if (trackballEnable != srcPointingDevice.trackballEnable)
            {
                return false;
            }
            if (trackballSpeed != srcPointingDevice.trackballSpeed)
            {
                return false;
            }

            return true;
        }
    }
}
