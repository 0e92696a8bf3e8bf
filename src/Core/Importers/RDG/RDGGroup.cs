using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGGroup
    {
        private RDGGroup parentField;

        private RDGProperties propertiesField;

        private List<RDGGroup> groupField;

        private List<RDGServer> serverField;

        [XmlIgnoreAttribute()]
        public RDGGroup parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }

        public RDGProperties properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }

        [XmlElementAttribute("group")]
        public List<RDGGroup> group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }

        [XmlElementAttribute("server")]
        public List<RDGServer> server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
    }
}
