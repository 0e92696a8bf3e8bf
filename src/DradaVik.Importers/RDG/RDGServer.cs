/*
 * Models one server entry for XmlSerializer, with its identity written as attributes and each
 * settings group as a child element named after its property. The constructor fills every string
 * and nested settings object, so a server created in code, or read from XML that omits some of
 * them, starts with no null members. Parent links the entry to its group in memory only.
 */
using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGServer
    {

        private RDGGroup parentField;

        private string nameField;

        private string displayNameField;

        private string commentField;

        private RDGLogonCredentials logonCredentialsField;

        private RDGConnectionSettings connectionSettingsField;

        private RDGGatewaySettings gatewaySettingsField;

        private RDGRemoteDesktop remoteDesktopField;

        private RDGLocalResources localResourcesField;

        private RDGSecuritySettings securitySettingsField;

        /// <summary>
        /// XmlSerializer calls this constructor before reading and then replaces only what the XML
        /// supplies. For example, XML with just Name="host1" yields an empty DisplayName and
        /// Comment and default settings objects. The setters accept null, so these defaults can
        /// later be overwritten with null.
        /// </summary>
        public RDGServer()
        {
            this.nameField = string.Empty;
            this.displayNameField = string.Empty;
            this.commentField = string.Empty;
            this.logonCredentialsField = new RDGLogonCredentials();
            this.connectionSettingsField = new RDGConnectionSettings();
            this.gatewaySettingsField = new RDGGatewaySettings();
            this.remoteDesktopField = new RDGRemoteDesktop();
            this.localResourcesField = new RDGLocalResources();
            this.securitySettingsField = new RDGSecuritySettings();
        }

        /// <summary>
        /// XmlSerializer ignores this property, which keeps the server-to-group back-reference out
        /// of the XML, and it is null after deserialization until assigned.
        /// </summary>
        [XmlIgnoreAttribute()]
        public RDGGroup Parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }

        /// <summary>
        /// Each nested settings property from here on is read and written as an element named after
        /// the property, and an element present in the XML replaces the default instance from the
        /// constructor.
        /// </summary>
        public RDGLogonCredentials LogonCredentials {
            get {
                return this.logonCredentialsField;
            }
            set {
                this.logonCredentialsField = value;
            }
        }

        public RDGConnectionSettings ConnectionSettings {
            get {
                return this.connectionSettingsField;
            }
            set {
                this.connectionSettingsField = value;
            }
        }

        public RDGGatewaySettings GatewaySettings {
            get {
                return this.gatewaySettingsField;
            }
            set {
                this.gatewaySettingsField = value;
            }
        }

        public RDGRemoteDesktop RemoteDesktop {
            get {
                return this.remoteDesktopField;
            }
            set {
                this.remoteDesktopField = value;
            }
        }

        public RDGLocalResources LocalResources {
            get {
                return this.localResourcesField;
            }
            set {
                this.localResourcesField = value;
            }
        }

        public RDGSecuritySettings SecuritySettings {
            get {
                return this.securitySettingsField;
            }
            set {
                this.securitySettingsField = value;
            }
        }
    }
}
