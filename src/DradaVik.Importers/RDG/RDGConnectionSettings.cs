using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    /// <summary>
    /// Connection options for one server, group or file. With Inherit set, the importer takes them
    /// from the nearest ancestor that defines its own.
    /// </summary>
    public class RDGConnectionSettings
    {
        private bool inheritField;
        private bool connectToConsoleField;
        private string startProgramField;
        private string workingDirField;
        private int portField;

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
        public bool ConnectToConsole {
            get {
                return this.connectToConsoleField;
            }
            set {
                this.connectToConsoleField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string StartProgram {
            get {
                return this.startProgramField;
            }
            set {
                this.startProgramField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string WorkingDir {
            get {
                return this.workingDirField;
            }
            set {
                this.workingDirField = value;
            }
        }

        /// <summary>
        /// 0 means no port was given; the importer then uses 3389, as it does for negatives.
        /// </summary>
        [XmlAttributeAttribute()]
        public int Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
    }
}
