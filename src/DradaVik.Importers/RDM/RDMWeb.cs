/*
 * Carries web-entry settings for XmlSerializer, with each property mapped to an element of the
 * same name. Properties stay null when their element is absent from the XML.
 */
using System;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMWeb
    {
        [XmlElement]
        public bool? EnableWebBrowserExtension { get; set; }
        [XmlElement]
        public bool? Force32Bit { get; set; }
        [XmlElement]
        public bool? ScriptErrorsSuppressed { get; set; }
        [XmlElement]
        public string UserName { get; set; }
        [XmlElement]
        public string Domain { get; set; }
        [XmlElement]
        public string FormId { get; set; }
        [XmlElement]
        public string UserNameControlId { get; set; }
        [XmlElement]
        public string DomainControlId { get; set; }
        [XmlElement]
        public string PasswordControlId { get; set; }
        [XmlElement]
        public string SubmitControlId { get; set; }
        /// <summary>
        /// Null means the element was absent, so callers must tell null apart from false.
        /// </summary>
        [XmlElement]
        public bool? OpenInExternalBrowser { get; set; }
    }
}
