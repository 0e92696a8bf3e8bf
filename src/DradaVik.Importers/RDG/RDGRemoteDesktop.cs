using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGRemoteDesktop
    {
        private bool inheritField;
        /// <summary>
        /// Size is a string that no constructor sets, so it stays null when the attribute is
        /// absent. The bool and int attributes fall back to false and 0.
        /// </summary>
        private string sizeField;
        private bool sameSizeAsClientAreaField;
        private bool fullScreenField;
        /// <summary>
        /// ColorDepth is an int kept exactly as read, with no range check.
        /// </summary>
        private int colorDepthField;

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
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool SameSizeAsClientArea {
            get {
                return this.sameSizeAsClientAreaField;
            }
            set {
                this.sameSizeAsClientAreaField = value;
            }
        }

        [XmlAttributeAttribute()]
        public bool FullScreen {
            get {
                return this.fullScreenField;
            }
            set {
                this.fullScreenField = value;
            }
        }

        [XmlAttributeAttribute()]
        public int ColorDepth {
            get {
                return this.colorDepthField;
            }
            set {
                this.colorDepthField = value;
            }
        }
    }
}
