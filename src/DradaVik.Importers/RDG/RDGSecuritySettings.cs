/*
 * Carries a server's security options as two XML attributes: Inherit as a boolean and
 * Authentication as an unvalidated integer, each left at false or 0 when absent from the XML.
 */
using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGSecuritySettings
    {
        private bool inheritField;
        private int authenticationField;

        [XmlAttributeAttribute()]
        public bool Inherit
        {
            get
            {
                return this.inheritField;
            }
            set
            {
                this.inheritField = value;
            }
        }
        [XmlAttributeAttribute()]
        public int Authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
            }
        }
    }
}
