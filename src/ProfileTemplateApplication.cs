/*
 * Describes one template application: an enable flag, a target string, and lists of buttons and
 * motions. The class handles XML load and save, deep copy, comparison and lookups. Load starts at
 * a TemplateApplication element and reads enable and target from it. It passes each button or
 * Motion element found inside the template, with or without a ButtonList or MotionList wrapper, to
 * that class's Load and appends the results. target goes through RCTUtility.Alias2Directory on
 * load and RCTUtility.Directory2Alias on save, so in memory it holds the converted form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;

namespace RecMicConfigurationTool
{
    // Template application
    public class ProfileTemplateApplication
    {
        /// <summary>
        /// Save writes these wrapper elements; Load does not look for them, so files with or
        /// without the wrappers load the same.
        /// </summary>
        private readonly string ELEMENT_BUTTONLIST = "ButtonList";
        private readonly string ELEMENT_MOTIONLIST = "MotionList";

        private readonly string ATTRIBUTE_ENABLE = "enable";
        private readonly string ATTRIBUTE_TARGET = "target";

        public static readonly string ELEMENT_ROOT = "TemplateApplication";

        /// <summary>
        /// Has no initializer, so it stays false unless an enable attribute is read; any value
        /// except "0" sets it true.
        /// </summary>
        public bool enable;

        // target
        // empty or null: all other applications
        public string target = string.Empty;

        /// <summary>
        /// Load appends to these lists without clearing them, while Copy clears them before
        /// refilling.
        /// </summary>
        public List<ProfileApplicationControlButton> buttonList = new List<ProfileApplicationControlButton>();
        public List<ProfileApplicationControlMotion> motionList = new List<ProfileApplicationControlMotion>();


        /// <summary>
        /// The reader must sit on a TemplateApplication element; otherwise the flag stays false and
        /// the do-while exits after one pass. Parsing ends at the matching end tag, or at the
        /// element itself when it is self-closing, and the reader is left there. The method returns
        /// true whenever it does not throw.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            // enter element
            bool parseTemplateApplication = false;
            
            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // create button / motion instance
                            ProfileApplicationControlButton buttonInstance = null;
                            ProfileApplicationControlMotion motionInstance = null;
                            // Must be read before MoveToFirstAttribute: IsEmptyElement describes
                            // the element node, and once the reader moves onto an attribute it no
                            // longer reports the element as empty.
                            bool emptyRoot = (reader.Name == ELEMENT_ROOT) && reader.IsEmptyElement;

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseTemplateApplication = true;
                            }

                            if (reader.Name == ProfileApplicationControlButton.ELEMENT_ROOT)
                            {
                                buttonInstance = new ProfileApplicationControlButton();
                                buttonInstance.Load(reader);
                            }
                            
                            if (reader.Name == ProfileApplicationControlMotion.ELEMENT_ROOT)
                            {
                                motionInstance = new ProfileApplicationControlMotion();
                                // ProfileApplicationControlMotion.Load returns on the Motion end
                                // tag, so the loop's next Read moves past that motion.
                                motionInstance.Load(reader);
                            }
                            
                            // load attribute
                            if ((buttonInstance == null) && (motionInstance == null))
                            {
                                // Attributes are read only for elements that are neither buttons
                                // nor motions, so an enable or target attribute on those children
                                // cannot overwrite this template's.
                                if (reader.MoveToFirstAttribute())
                                {
                                    do
                                    {
                                        if ((parseTemplateApplication) && (reader.Name == ATTRIBUTE_ENABLE))
                                        {
                                            if (reader.Value == "0")
                                            {
                                                enable = false;
                                            }
                                            else
                                            {
                                                enable = true;
                                            }
                                        }
                                        if ((parseTemplateApplication) && (reader.Name == ATTRIBUTE_TARGET))
                                        {
                                            // If the file has no target attribute, target stays
                                            // string.Empty, which GetTemplateApplication treats as
                                            // the entry for all other applications.
                                            target = RCTUtility.Alias2Directory(reader.Value);
                                        }
                                    }
                                    while (reader.MoveToNextAttribute());
                                }
                            }

                            // add instance to list
                            if (buttonInstance != null)
                            {
                                buttonList.Add(buttonInstance);
                            }

                            if (motionInstance != null)
                            {
                                motionList.Add(motionInstance);
                            }

                            // A self-closing TemplateApplication has no end tag, so it ends here.
                            if (emptyRoot)
                            {
                                parseTemplateApplication = false;
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseTemplateApplication = false;
                            }                            
                        }
                        break;
                }

            } while ((parseTemplateApplication) && (reader.Read()));

            return true;
        }

        /// <summary>
        /// enable is written as "0" or "1", and target is converted with
        /// RCTUtility.Directory2Alias. An empty button or motion list produces no wrapper element
        /// at all, which Load accepts because it never requires the wrappers.
        /// </summary>
        public bool Save(XmlTextWriter xmlWriter)
        {
            // element
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            if (!enable)
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_ENABLE, "0");
            }
            else
            {
                xmlWriter.WriteAttributeString(ATTRIBUTE_ENABLE, "1");
            }
            xmlWriter.WriteAttributeString(ATTRIBUTE_TARGET, RCTUtility.Directory2Alias(target));

            if (buttonList.Count > 0)
            {
                xmlWriter.WriteStartElement(ELEMENT_BUTTONLIST);
                foreach (ProfileApplicationControlButton button in buttonList)
                {
                    button.Save(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }
            if (motionList.Count > 0)
            {
                xmlWriter.WriteStartElement(ELEMENT_MOTIONLIST);
                foreach (ProfileApplicationControlMotion motion in motionList)
                {
                    motion.Save(xmlWriter);
                }
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();

            return true;
        }

        // copy from other element
        public void Copy(ProfileTemplateApplication templateApp)
        {
            // Strings are immutable, so target can be assigned directly. Buttons and motions are
            // recreated as new objects through their own Copy methods after the current lists are
            // cleared.
            enable = templateApp.enable;
            target = templateApp.target;

            // buttonList
            buttonList.Clear();
            foreach (ProfileApplicationControlButton button in templateApp.buttonList)
            {
                ProfileApplicationControlButton clonedButton = new ProfileApplicationControlButton();
                clonedButton.Copy(button);
                buttonList.Add(clonedButton);
            }

            // motionList
            motionList.Clear();
            foreach (ProfileApplicationControlMotion motion in templateApp.motionList)
            {
                ProfileApplicationControlMotion clonedMotion = new ProfileApplicationControlMotion();
                clonedMotion.Copy(motion);
                motionList.Add(clonedMotion);
            }
        }

        // compare with other element
        public bool Equal(ProfileTemplateApplication templateApp)
        {
            // target is compared ordinally and case-sensitively, unlike the case-insensitive
            // matching in GetTemplateApplication. The button and motion lists are compared by
            // count and then by membership, ignoring order.
            if (enable != templateApp.enable)
            {
                return false;
            }

            if (target != templateApp.target)
            {
                return false;
            }

            // buttonList
            if (buttonList.Count != templateApp.buttonList.Count)
            {
                return false;
            }
            foreach (ProfileApplicationControlButton button in templateApp.buttonList)
            {
                int i = 0;
                for (i = 0; i < buttonList.Count; i++)
                {
                    if (buttonList[i].Equal(button))
                    {
                        break;
                    }
                }
                // i reaching Count means the inner scan found no equal button.
                if (i >= buttonList.Count)
                {
                    return false;
                }
            }

            // motionList
            if (motionList.Count != templateApp.motionList.Count)
            {
                return false;
            }
            foreach (ProfileApplicationControlMotion motion in templateApp.motionList)
            {
                int i = 0;
                for (i = 0; i < motionList.Count; i++)
                {
                    if (motionList[i].Equal(motion))
                    {
                        break;
                    }
                }
                if (i >= motionList.Count)
                {
                    return false;
                }
            }

            return true;
        }

        // search application control button
        public ProfileApplicationControlButton GetApplicationControlButton(int buttonType, int buttonId, bool shift, bool ctrl)
        {
            // Returns the first button in list order whose type, id, shift and ctrl all match. For
            // example, a button with type 1, id 3, shift true and ctrl false is found only by the
            // call (1, 3, true, false). Returns null when no button matches.
            foreach (ProfileApplicationControlButton button in buttonList)
            {
                if ((buttonType == button.type)
                    && (buttonId == button.id)
                    && (shift == button.shift)
                    && (ctrl == button.ctrl))
                {
                    return button;
                }
            }

            return null;
        }

        // search application control motion
        public ProfileApplicationControlMotion GetApplicationControlMotion(int motionId)
        {
            // Linear search by id: when two motions share an id, the earlier one in motionList is
            // returned, and null means no match.
            foreach (ProfileApplicationControlMotion motion in motionList)
            {
                if (motionId == motion.id)
                {
                    return motion;
                }
            }

            return null;
        }
    }
}
