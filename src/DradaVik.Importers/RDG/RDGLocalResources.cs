/*
 * Holds a server's local resource options, which XmlSerializer maps to XML attributes named after
 * each property, such as AudioRedirection="..." or RedirectDrives="true". The boolean options are
 * flags, while the audio and keyboard options are kept as raw integers that are neither checked
 * nor translated here. Any attribute missing from the XML leaves its field at the default, false
 * or 0.
 */
using System.Xml.Serialization;

namespace DradaVik.Importers.RDG {
    public class RDGLocalResources
    {
        private bool inheritField;

        /// <summary>
        /// Written as Inherit="true" or "false", and the flag reads as false when the attribute is
        /// absent.
        /// </summary>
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
        private int audioRedirectionField;

        /// <summary>
        /// Stored exactly as the integer in the XML, and a value that does not parse as an int
        /// makes deserialization fail rather than fall back to 0.
        /// </summary>
        [XmlAttributeAttribute()]
        public int AudioRedirection {
            get {
                return this.audioRedirectionField;
            }
            set {
                this.audioRedirectionField = value;
            }
        }
        private int audioRedirectionQualityField;

        private int audioCaptureRedirectionField;

        [XmlAttributeAttribute()]
        public int AudioRedirectionQuality {
            get {
                return this.audioRedirectionQualityField;
            }
            set {
                this.audioRedirectionQualityField = value;
            }
        }

        [XmlAttributeAttribute()]
        public int AudioCaptureRedirection {
            get {
                return this.audioCaptureRedirectionField;
            }
            set {
                this.audioCaptureRedirectionField = value;
            }
        }

        /// <summary>
        /// Like the audio options, this is a raw integer with no range check, so any int
        /// round-trips unchanged.
        /// </summary>
        private int keyboardHookField;

        [XmlAttributeAttribute()]
        public int KeyboardHook {
            get {
                return this.keyboardHookField;
            }
            set {
                this.keyboardHookField = value;
            }
        }
        /// <summary>
        /// Each redirect flag from here on maps to a single boolean attribute, and this class ties
        /// none of them to each other or to Inherit.
        /// </summary>
        private bool redirectClipboardField;

        [XmlAttributeAttribute()]
        public bool RedirectClipboard {
            get {
                return this.redirectClipboardField;
            }
            set {
                this.redirectClipboardField = value;
            }
        }
        private bool redirectDrivesField;

        [XmlAttributeAttribute()]
        public bool RedirectDrives {
            get {
                return this.redirectDrivesField;
            }
            set {
                this.redirectDrivesField = value;
            }
        }
        private bool redirectPortsField;

        [XmlAttributeAttribute()]
        public bool RedirectPorts {
            get {
                return this.redirectPortsField;
            }
            set {
                this.redirectPortsField = value;
            }
        }

        private bool redirectPrintersField;

        [XmlAttributeAttribute()]
        public bool RedirectPrinters {
            get {
                return this.redirectPrintersField;
            }
            set {
                this.redirectPrintersField = value;
            }
        }
        private bool redirectSmartCardsField;

        [XmlAttributeAttribute()]
        public bool RedirectSmartCards {
            get {
                return this.redirectSmartCardsField;
            }
            set {
                this.redirectSmartCardsField = value;
            }
        }
    }
}
