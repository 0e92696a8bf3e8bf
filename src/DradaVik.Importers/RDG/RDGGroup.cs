/*
 * Describes one group node of an XML tree of groups and servers that XmlSerializer reads and
 * writes. Each group holds its properties plus child groups and servers, and links back to its
 * parent only in memory.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGGroup
    {
        private RDGGroup parentField;

        private RDGProperties propertiesField;

        private List<RDGGroup> groupField;

        private List<RDGServer> serverField;

        /// <summary>
        /// XmlSerializer skips Parent, so the child-to-parent link is never written and stays null
        /// after deserialization until code assigns it.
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

        public RDGProperties Properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }

        [XmlElementAttribute("group")]
        public List<RDGGroup> Groups {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }

        [XmlElementAttribute("server")]
        public List<RDGServer> Servers {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
    }
}
