/*
 * Describes a LogMeIn connection's settings as an XML-serializable object, with each property
 * mapped to an element of its own name. The nullable booleans let a missing element stay unset
 * rather than read as false.
 */
namespace DradaVik.Importers.RDM
{
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class RDMLogMeIn
    {
        [XmlElement]
        public bool? ScriptErrorsSuppressed { get; set; }

        [XmlElement]
        public string DashboardEmail { get; set; }

        [XmlElement]
        public string UserNameControlId { get; set; }

        [XmlElement]
        public string PasswordControlId { get; set; }

        [XmlElement]
        public string SubmitControlId { get; set; }

        [XmlElement]
        public bool? SubmitWithoutUserName { get; set; }

        [XmlElement]
        public string DashboardHostUrl { get; set; }

        [XmlElement]
        public string Url { get; set; }

        [XmlElement]
        public Modes Mode { get; set; }

        [XmlElement]
        public bool? OpenInExternalBrowser { get; set; }

        /// <summary>
        /// When no element sets it, Mode keeps the zero value, DesktopUrl.
        /// </summary>
        public enum Modes
        {
            DesktopUrl,
            DashboardHost,
        }
    }
}
