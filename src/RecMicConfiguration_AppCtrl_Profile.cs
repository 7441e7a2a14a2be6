/*
 * Holds the template applications for one RecMic generation and maps them to and from a
 * RecMicConfiguraton element that wraps a TemplateApplicationList. Generation is never read from
 * XML. The two subclasses fix it to 1 or 2 in their constructors, and
 * ProfileApplicationControlConfiguration chooses which one loads an element by that element's
 * generation attribute. Save writes generation as an attribute. Copy keeps the template order,
 * while Equal ignores it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Xml;

namespace RecMicConfigurationTool
{
    // RecMicConfiguraton (for application control)
    public class ProfileRecMicConfiguraton_AppCtrl
    {
        private readonly string ELEMENT_TEMPLATEAPPLICATIONLIST = "TemplateApplicationList";

        public static readonly string ELEMENT_ROOT = "RecMicConfiguraton";
        public static readonly string ATTRIBUTE_GENERATION = "generation";

        public int generation;
        public List<ProfileTemplateApplication> templateAppList = new List<ProfileTemplateApplication>();


        /// <summary>
        /// Reads forward from the current node without checking what it is. It creates and appends
        /// a ProfileTemplateApplication for each TemplateApplication element, keeping any existing
        /// entries. It stops on the first end tag named ProfileRecMicConfiguraton.ELEMENT_ROOT, or
        /// at end of input, and returns true whenever it does not throw.
        /// </summary>
        public bool Load(XmlTextReader reader)
        {
            // enter element
            bool exitTarget = false;

            do
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        {
                            // template application
                            ProfileTemplateApplication templateAppInstance = null;
                            if (reader.Name == ProfileTemplateApplication.ELEMENT_ROOT)
                            {
                                templateAppInstance = new ProfileTemplateApplication();
                                // The template's Load stops on its own end tag, or on the element
                                // itself when it is self-closing, so the next Read continues after
                                // that template.
                                templateAppInstance.Load(reader);
                            }

                            if (templateAppInstance != null)
                            {
                                templateAppList.Add(templateAppInstance);
                            }
                        }
                        break;

                    case XmlNodeType.EndElement:
                        {
                            if (reader.Name == ProfileRecMicConfiguraton.ELEMENT_ROOT)
                            {
                                exitTarget = true;
                            }
                        }
                        break;
                }

            } while ((exitTarget == false) && (reader.Read()));

            return true;
        }

        public bool Save(XmlTextWriter xmlWriter)
        {
            // element
            xmlWriter.WriteStartElement(ELEMENT_ROOT);
            xmlWriter.WriteAttributeString(ATTRIBUTE_GENERATION, generation.ToString());

            // TemplateApplicationList is written even when the template list is empty.
            xmlWriter.WriteStartElement(ELEMENT_TEMPLATEAPPLICATIONLIST);
            foreach (ProfileTemplateApplication templateApp in templateAppList)
            {
                templateApp.Save(xmlWriter);
            }
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();

            return true;
        }

        // copy from other element
        public void Copy(ProfileRecMicConfiguraton_AppCtrl srcRecMicConfiguraton)
        {
            // Generation is copied as well, so copying a generation-2 source into a
            // ProfileRecMic1Configuraton_AppCtrl instance leaves it reporting generation 2.
            generation = srcRecMicConfiguraton.generation;

            templateAppList.Clear();
            foreach (ProfileTemplateApplication templateApp in srcRecMicConfiguraton.templateAppList) {
                ProfileTemplateApplication clonedTemplateApp = new ProfileTemplateApplication();
                clonedTemplateApp.Copy(templateApp);
                templateAppList.Add(clonedTemplateApp);
            }
        }

        // compare with other element
        public bool Equal(ProfileRecMicConfiguraton_AppCtrl srcRecMicConfiguraton)
        {
            // check element top
            if (generation != srcRecMicConfiguraton.generation)
            {
                return false;
            }

            // check templateAppList
            if (templateAppList.Count != srcRecMicConfiguraton.templateAppList.Count)
            {
                return false;
            }
            // Each source template must equal some template here, so lists holding the same
            // entries in different orders compare equal.
            foreach (ProfileTemplateApplication templateApp in srcRecMicConfiguraton.templateAppList)
            {
                int i = 0;
                for (i = 0; i < templateAppList.Count; i++)
                {
                    if (templateAppList[i].Equal(templateApp))
                    {
                        break;
                    }
                }
                if (i >= templateAppList.Count)
                {
                    return false;
                }
            }

            return true;
        }
    }


    // RecMicConfiguraton (for application control)
    public class ProfileRecMic1Configuraton_AppCtrl : ProfileRecMicConfiguraton_AppCtrl
    {
        public ProfileRecMic1Configuraton_AppCtrl()
        {
            // Load never reads the generation attribute, so the constructor is the only place this
            // instance gets its generation.
            generation = 1;
        }
    }


    // RecMicConfiguraton (for application control)
    public class ProfileRecMic2Configuraton_AppCtrl : ProfileRecMicConfiguraton_AppCtrl
    {
        public ProfileRecMic2Configuraton_AppCtrl()
        {
            generation = 2;
        }
    }
}
