using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    /// <summary>
    /// Gateway options for one server, group or file. With Inherit set, the importer resolves them
    /// from the parents.
    /// </summary>
    public class RDGGatewaySettings
    {
        private bool inheritField;
        private bool enabledField;
        private string hostNameField;
        private string logonMethodField;
        private bool localBypassField;
        private bool credSharingField;
        private string userNameField;
        private string domainField;
        private string passwordField;

        [XmlAttributeAttribute()]
        public bool Inherit {
            get {
                return this.inheritField;
            }
            set {
                this.inheritField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }

        /// <summary>
        /// Kept as text. The importer compares it with "0" and "1" only; anything else maps to
        /// gateway credentials mode 0.
        /// </summary>
        [XmlAttributeAttribute()]
        public string LogonMethod {
            get {
                return this.logonMethodField;
            }
            set {
                this.logonMethodField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool LocalBypass {
            get {
                return this.localBypassField;
            }
            set {
                this.localBypassField = value;
            }
        }

        /// <summary>
        /// When true, it takes precedence over LogonMethod in the importer.
        /// </summary>
        [XmlAttributeAttribute()]
        public bool CredSharing {
            get {
                return this.credSharingField;
            }
            set {
                this.credSharingField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }

        /// <summary>
        /// Holds the text only when the source marked it storeAsClearText="True". Otherwise it is
        /// empty.
        /// </summary>
        [XmlAttributeAttribute()]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
}
