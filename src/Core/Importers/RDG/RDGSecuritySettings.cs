using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGSecuritySettings
    {
        private bool inheritField;
        private int authenticationField;

        [XmlAttributeAttribute()]
        public bool inherit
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
        public int authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
            }
        }
    }
}
