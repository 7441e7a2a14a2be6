/*
 * Holds the microphone settings: four integer recording values and two on/off motion flags. They
 * are stored under a Microphone element with RecordingMode and MotionControl children. Load
 * consumes the reader from the Microphone start tag to its end tag, reading the integers with
 * int.Parse and the flags from "0"/"1" text. Save writes the same two children, and Copy and Equal
 * cover all six fields.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace RecMicConfigurationTool
{
    //*********************************************************
    // マイク設定
    //*********************************************************
    public class ProfileMicrophone
    {
        //XML要素名
        public static readonly string ELEMENT_ROOT = "Microphone";
        /// <summary>
        /// RecordingMode carries activeMode, directivity, noiseCancel and autoGain. MotionControl
        /// carries autoMuteMode and handsFreeMode.
        /// </summary>
        private readonly string ELEMENT_RECORDINGMODE = "RecordingMode";
        private readonly string ELEMENT_MOTIONCONTROL = "MotionControl";

        //XML属性名
        private readonly string ATTRIBUTE_ACTIVEMODE = "activeMode";
		private readonly string ATTRIBUTE_DIRECTIVITY = "directivity";
        private readonly string ATTRIBUTE_NOISECANCEL   = "noiseCancel";
        private readonly string ATTRIBUTE_AUTOGAIN = "autoGain";
		private readonly string ATTRIBUTE_AUTOMUTEMODE = "autoMuteMode";
		private readonly string ATTRIBUTE_HANDSFREEMODE = "handsFreeMode";

		//プロパティ
		//アクティブモード
		public int activeMode;
        //指向性
        public int directivity;
        //ノイズキャンセル
        public int noiseCancel;
        //オートゲイン
        public int autoGain;
		//自動ミュート
		//無し:false 有り:true
		public bool autoMuteMode;
		//ハンズフリー
		//無し:false 有り:true
		public bool handsFreeMode;

		/// <summary>
		/// マイク設定(XML)をロードする
		/// </summary>
		/// <param name="reader"></param>
		/// <returns></returns>
		public bool Load(XmlTextReader reader)
        {
            // bTarget turns on at the Microphone start tag and off at its end tag. If Load is
            // entered on another node, it stays false and only that one node is examined.
            bool bTarget = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Both flags are cleared for each new start tag, so attributes are
                        // credited only to the element they sit on.
                        bool bRecord = false;
                        bool bMotion = false;
                        if (reader.Name == ELEMENT_ROOT)
                        {
                            bTarget = true;
                        }
                        if (reader.Name == ELEMENT_RECORDINGMODE)
                        {
                            //録音モード
                            bRecord = true;
                        }
                        if (reader.Name == ELEMENT_MOTIONCONTROL)
                        {
                            //動作制御
                            bMotion = true;
                        }

                        // The next Read moves from the current attribute to the node after its
                        // element, so walking attributes does not lose the loop's place.
                        if (reader.MoveToFirstAttribute())
                        {
                            do
                            {
                                // Each attribute is matched on both the current element and its
                                // name, so an activeMode attribute on MotionControl is ignored.
                                // Text that is not an integer makes int.Parse throw
                                // FormatException out of Load.
                                if ((bRecord == true) && (reader.Name == ATTRIBUTE_ACTIVEMODE))
                                {
                                    //アクティブモード
                                    activeMode = int.Parse(reader.Value);
                                }
                                if ((bRecord == true) && (reader.Name == ATTRIBUTE_DIRECTIVITY))
                                {
                                    //指向性
                                    directivity = int.Parse(reader.Value);
                                }
                                if ((bRecord == true) && (reader.Name == ATTRIBUTE_NOISECANCEL))
                                {
                                    //ノイズキャンセル
                                    noiseCancel = int.Parse(reader.Value);
                                }
                                if ((bRecord == true) && (reader.Name == ATTRIBUTE_AUTOGAIN))
                                {
                                    //オートゲイン
                                    autoGain = int.Parse(reader.Value);
                                }

                                // Any text other than "0" sets the flag, so "1", "2" or an empty
                                // value all give true. A missing attribute leaves the field
                                // unchanged.
                                if ((bMotion == true) && (reader.Name == ATTRIBUTE_AUTOMUTEMODE))
                                {
                                    if (reader.Value == "0")
                                    {
                                        autoMuteMode = false;
                                    }
                                    else
                                    {
                                        autoMuteMode = true;
                                    }
                                }

                                if ((bMotion == true) && (reader.Name == ATTRIBUTE_HANDSFREEMODE))
                                {
                                    if (reader.Value == "0")
                                    {
                                        handsFreeMode = false;
                                    }
                                    else
                                    {
                                        handsFreeMode = true;
                                    }
                                }

                            } while (reader.MoveToNextAttribute());
                        }

                        break;

                    case XmlNodeType.EndElement:
                        // Because bTarget is tested before Read, the reader stops on Microphone's
                        // end tag for the caller. The end tag must be separate: Save always writes
                        // two children, so Microphone is never self-closing.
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
        /// マイク設定(XML)をセーブする
        /// </summary>
        /// <param name="xmlWriter"></param>
        /// <returns></returns>
        public bool Save(XmlTextWriter xmlWriter)
        {

            // The layout is fixed: Microphone, then RecordingMode with four integer attributes,
            // then MotionControl with two flag attributes.
            xmlWriter.WriteStartElement(ELEMENT_ROOT);

            xmlWriter.WriteStartElement(ELEMENT_RECORDINGMODE);
            xmlWriter.WriteAttributeString(ATTRIBUTE_ACTIVEMODE, this.activeMode.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_DIRECTIVITY, this.directivity.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_NOISECANCEL, this.noiseCancel.ToString());
            xmlWriter.WriteAttributeString(ATTRIBUTE_AUTOGAIN, this.autoGain.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(ELEMENT_MOTIONCONTROL);
            // Booleans are written as "0" or "1", which Load maps back to false and true.
            if (!this.autoMuteMode)
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_AUTOMUTEMODE, "0");
            }
            else
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_AUTOMUTEMODE, "1");
            }
            if (!this.handsFreeMode)
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_HANDSFREEMODE, "0");
            }
            else
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_HANDSFREEMODE, "1");
            }
            xmlWriter.WriteEndElement();

            // Closes Microphone; the writer itself stays open for the caller.
            xmlWriter.WriteEndElement();

            return true;
        }

        /// <summary>
        /// 設定を複製する
        /// </summary>
        /// <param name="srcMicrophone">コピー元</param>
        public void Copy(ProfileMicrophone srcMicrophone)
        {
            // Copies every field that Equal compares, so Equal returns true right after a Copy
            // from the same source.
            activeMode = srcMicrophone.activeMode;
            directivity = srcMicrophone.directivity;
            noiseCancel = srcMicrophone.noiseCancel;
            autoGain = srcMicrophone.autoGain;
            autoMuteMode = srcMicrophone.autoMuteMode;
            handsFreeMode = srcMicrophone.handsFreeMode;
        }

        /// <summary>
        /// 等しいかチェック
        /// </summary>
        /// <param name="srcMicrophone">チェック対象</param>
        /// <returns>等しい:true</returns>
        public bool Equal(ProfileMicrophone srcMicrophone)
        {
            // Checks go field by field and return false at the first difference.
            if (activeMode != srcMicrophone.activeMode)
            {
                return false;
            }
            if (directivity != srcMicrophone.directivity)
            {
                return false;
            }
            if (noiseCancel != srcMicrophone.noiseCancel)
            {
                return false;
            }
            if (autoGain != srcMicrophone.autoGain)
            {
                return false;
            }
            if (autoMuteMode != srcMicrophone.autoMuteMode)
            {
                return false;
            }
            if (handsFreeMode != srcMicrophone.handsFreeMode)
            {
                return false;
            }

            return true;
        }
    }
}
