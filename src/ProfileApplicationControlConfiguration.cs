/*
 * Reads, writes, copies and compares a profile's application control settings: an enable flag, an
 * application selection number, and one template list for each RecMic generation (1 and 2). Load
 * walks an XmlTextReader from the root element. It hands each RecMicConfiguraton child to the
 * generation-1 or generation-2 holder, chosen by that child's generation attribute. Save writes
 * the same layout back. The two holders are created with the object, and Load and Copy fill them
 * in place. GetTemplateApplication and GetRestrictApplicationList query whichever template list a
 * generation number selects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;

namespace RecMicConfigurationTool
{
    // applocation control configuration
    public class ProfileApplicationControlConfiguration
    {
        /// <summary>
        /// Attribute names on the root element; Save writes both, and Load reads them only once it
        /// has entered the root element.
        /// </summary>
        private readonly string ATTRIBUTE_ENABLE = "enable";
        private readonly string ATTRIBUTE_APPLICATIONSELECTION = "applicationSelection";

        /// <summary>
        /// Load must find this element name at the reader's current node before any parsing starts,
        /// and Save writes it as the outer element.
        /// </summary>
        public static readonly string ELEMENT_ROOT = "ApplicationControlConfiguration";

        // 1:SelectExeFile, 2:SelectFromList
        public enum ApplicationSelection
        {
            SelectExeFile = 1,
            SelectFromList = 2
        }

        /// <summary>
        /// Defaults to true when no enable attribute is read, whereas
        /// ProfileTemplateApplication.enable defaults to false.
        /// </summary>
        public bool enable = true;
        /// <summary>
        /// Kept as a plain int: Save writes the number, and Load accepts any integer without
        /// checking it against ApplicationSelection, so values other than 1 or 2 pass through
        /// unchanged.
        /// </summary>
        public int appSelection = (int)ApplicationSelection.SelectFromList; // default value
        
        /// <summary>
        /// The generation of each holder is fixed by its constructor, 1 and 2 here; Load, Copy and
        /// Equal all work on these existing instances.
        /// </summary>
        public ProfileRecMic1Configuraton_AppCtrl recMic1Configuraton = new ProfileRecMic1Configuraton_AppCtrl();
        public ProfileRecMic2Configuraton_AppCtrl recMic2Configuraton = new ProfileRecMic2Configuraton_AppCtrl();

        /// <summary>
        /// Expects the reader to sit on the root element; on any other node parseTop stays false
        /// and the do-while exits after one pass without reading. It stops on the root's end tag
        /// and returns true whenever it does not throw; a non-numeric applicationSelection or
        /// generation value makes int.Parse throw FormatException.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            // enter element
            bool parseTop = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // Marks a RecMicConfiguraton element so that only its generation
                            // attribute selects a holder.
                            bool enterRecMicElement = false;

                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseTop = true;
                            }

                            if (reader.Name == ProfileRecMicConfiguraton.ELEMENT_ROOT)
                            {
                                enterRecMicElement = true;
                            }

                            // load attribute
                            if (reader.MoveToFirstAttribute())
                            {
                                bool flagRecMic1 = false;
                                bool flagRecMic2 = false;

                                do
                                {
                                    // Any value other than "0", including empty text, counts as
                                    // enabled; Save only ever writes "0" or "1".
                                    if ((parseTop) && (reader.Name == ATTRIBUTE_ENABLE))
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
                                    if ((parseTop) && (reader.Name == ATTRIBUTE_APPLICATIONSELECTION))
                                    {
                                        appSelection = int.Parse(reader.Value);
                                    }

                                    if ((enterRecMicElement) && (reader.Name == ProfileRecMicConfiguraton.ATTRIBUTE_GENERATION))
                                    {
                                        // Generation 1 or 2 picks a holder; any other number sets
                                        // neither flag, so this loop steps over that element's
                                        // children instead of loading them.
                                        int recMicGeneration = int.Parse(reader.Value);
                                        if (recMicGeneration == 1)
                                        {
                                            flagRecMic1 = true;
                                        }
                                        if (recMicGeneration == 2) {
                                            flagRecMic2 = true;
                                        }
                                    }
                                }
                                while (reader.MoveToNextAttribute());

                                // The holder's Load begins with the reader still on the last
                                // attribute, reads forward and returns on the RecMicConfiguraton
                                // end tag; the outer loop then continues from that point.
                                if (flagRecMic1)
                                {
                                    recMic1Configuraton.Load(reader);
                                }

                                if (flagRecMic2)
                                {
                                    recMic2Configuraton.Load(reader);
                                }
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            // Clearing parseTop ends the do-while before reader.Read(), which
                            // leaves the reader on the root's end tag for the caller.
                            if (reader.Name == ELEMENT_ROOT)
                            {
                                parseTop = false;
                            }
                        }
                        break;
                }

            } while ((parseTop) && (reader.Read()));

            return true;
        }

        /// <summary>
        /// Always writes enable as "0" or "1", then appSelection, then both generation sections in
        /// generation order, all inside one root element.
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
            xmlWriter.WriteAttributeString(ATTRIBUTE_APPLICATIONSELECTION, appSelection.ToString());

            recMic1Configuraton.Save(xmlWriter);
            recMic2Configuraton.Save(xmlWriter);

            xmlWriter.WriteEndElement();

            return true;
        }

        // copy from other element
        public void Copy(ProfileApplicationControlConfiguration appCtrlConfig)
        {
            // Scalars are assigned directly; each generation holder then rebuilds its own template
            // list from clones made by the nested Copy methods.
            enable = appCtrlConfig.enable;
            appSelection = appCtrlConfig.appSelection;

            recMic1Configuraton.Copy(appCtrlConfig.recMic1Configuraton);
            recMic2Configuraton.Copy(appCtrlConfig.recMic2Configuraton);
        }

        // compare with other element
        public bool Equal(ProfileApplicationControlConfiguration appCtrlConfig)
        {
            // Returns at the first difference; the holders compare their template lists without
            // regard to order.
            if (enable != appCtrlConfig.enable)
            {
                return false;
            }
            if (appSelection != appCtrlConfig.appSelection)
            {
                return false;
            }

            if (!recMic1Configuraton.Equal(appCtrlConfig.recMic1Configuraton))
            {
                return false;
            }

            if (!recMic2Configuraton.Equal(appCtrlConfig.recMic2Configuraton))
            {
                return false;
            }

            return true;
        }

        // search template application from target
        public ProfileTemplateApplication GetTemplateApplication(string target, int generation)
        {
            List<ProfileTemplateApplication> templateAppList;

            // Generation 2 or higher uses the RecMic2 templates; 1, 0 and negative numbers all
            // fall back to RecMic1.
            if (generation >= 2)
            {
                templateAppList = recMic2Configuraton.templateAppList;
            }
            else
            {
                templateAppList = recMic1Configuraton.templateAppList;
            }

            // The first template in list order that qualifies is returned. An empty target returns
            // the first template whose own target is empty. A non-empty target returns the first
            // template with a non-empty target that appears anywhere in it, ignoring case; for
            // example "C:\Tools\Editor.EXE" matches "editor.exe". Empty-target templates are
            // skipped for a non-empty target, so an unmatched target gives null. target must not
            // be null.
            foreach (ProfileTemplateApplication templateApp in templateAppList)
            {
                // target is unspecified. <- all other application in template
                if (target.Length <= 0)
                {
                    if (templateApp.target.Length > 0)
                    {
                        continue;
                    }
                    return templateApp;
                }

                // target was specified.
                if (templateApp.target.Length > 0)
                {
                    if (target.IndexOf(templateApp.target, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return templateApp;
                    }
                }
            }

            // Reached when no template qualifies, which includes an empty list.
            return null;
        }

        // get list of restrict application
        public List<string> GetRestrictApplicationList(int generation)
        {
            // A new list is built on each call. Names are added in template, button and command
            // order, and duplicates are kept; an empty result means no start-application command
            // has restrict set.
            List<string> restrictAppNameList = new List<string>();

            List<ProfileTemplateApplication> templateAppList;

            if (generation >= 2)
            {
                templateAppList = recMic2Configuraton.templateAppList;
            }
            else
            {
                templateAppList = recMic1Configuraton.templateAppList;
            }

            foreach (ProfileTemplateApplication templateApp in templateAppList)
            {
                foreach (ProfileApplicationControlButton buttonInstance in templateApp.buttonList)
                {
                    foreach (ProfileCommand commandInstance in buttonInstance.commandList)
                    {
                        if (commandInstance.commandType == ProfileCommand.COMMAND_TYPE.StartApplication)
                        {
                            // The cast depends on every command with commandType StartApplication
                            // being a ProfileStartApplicationCommand; any other class would throw
                            // InvalidCastException.
                            ProfileStartApplicationCommand startAppCommand = (ProfileStartApplicationCommand)commandInstance;
                            if (startAppCommand.restrict)
                            {
                                restrictAppNameList.Add(startAppCommand.application);
                            }
                        }
                    }
                }
            }

            return restrictAppNameList;
        }
    }
}
