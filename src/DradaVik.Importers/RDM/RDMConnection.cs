/*
 * Describes a connection entry for reading and writing XML with XmlSerializer. Each serialized
 * property maps to a child element named after the property, because [XmlElement] is given no
 * name. The nested enums set the allowed values for several of those elements. Related details are
 * held in separately typed child objects for credentials, group details, RDP, terminal, web,
 * LogMeIn and iLO. The class declares no constructor, so it keeps the implicit public
 * parameterless one that XmlSerializer needs to create instances.
 */
using System;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDM
{
    [Serializable]
    public class RDMConnection
    {
        /// <summary>
        /// XmlSerializer writes and reads enum values by member name, not by number. Renaming a
        /// member therefore stops existing XML from matching it, and an element whose text matches
        /// no member makes deserialization throw. The numeric values only matter to code that casts
        /// or compares them.
        /// </summary>
        public enum RDMConnectionKind
        {
            /// <summary>
            /// As the zero value, this is what ConnectionType holds when the XML has no
            /// ConnectionType element.
            /// </summary>
            Undefined = 0,
            RDPConfigured = 1,
            RDPFilename = 2,
            CommandLine = 3,
            VNC = 4,
            WebBrowser = 5,
            LogMeIn = 6,
            TeamViewer = 7,
            Putty = 8,
            Ftp = 9,
            VirtualPC = 10,
            Radmin = 11,
            Dameware = 12,
            VMWare = 13,
            PCAnywhere = 14,
            ICA = 15,
            XWindow = 16,
            HyperV = 17,
            AddOn = 18,
            RemoteAssistance = 19,
            VPN = 20,
            VirtualBox = 21,
            VMRC = 22,
            XenServer = 23,
            WindowsVirtualPC = 24,
            Group = 25,
            Credential = 26,
            HpRgs = 27,
            Desktone = 28,
            ApplicationTool = 29,
            SessionTool = 30,
            Contact = 31,
            DataEntry = 32,
            DataReport = 33,
            Agent = 34,
            Computer = 35,
            DropBox = 36,
            S3 = 37,
            AzureStorage = 38,
            CitrixWeb = 39,
            PowerShell = 40,
            Script = 41,
            Shortcut = 42,
            IntelAMT = 43,
            Azure = 44,
            Document = 45,
            VMWareConsole = 46,
            InventoryReport = 47,
            SkyDrive = 48,
            ScreenConnect = 49,
            AzureTableStorage = 50,
            AzureQueueStorage = 51,
            TemplateGroup = 52,
            Host = 53,
            Database = 54,
            Customer = 55,
            NotUsed2 = 56,
            Aws = 57,
            SSHShell = 58,
            Root = 59,
            Ilo = 60,
            AppleRemoteDesktop = 61,
            DataSource = 62,
            IDrac = 63,
            DevolutionsProxy = 64, 
			Gateway = 65,
            Iterm = 66,
            FtpNative = 67,
            Sftp = 68,
            ProxyTunnel = 69,
            Scp = 70,
            Splunk = 71,
            PortForward = 72,
            SSHTunnel = 73,
            Telnet = 74,
            WebDav = 75,
            ADConsole = 76,
        }
        /// <summary>
        /// Unlike most settings below, this property is not nullable. A missing element is
        /// indistinguishable from an explicit Undefined.
        /// </summary>
        [XmlElement]
        public RDMConnection.RDMConnectionKind ConnectionType { get; set; }

        public enum RDMAuthentificationLevel
        {
            ConnectDontWarnMe = 0,
            DontConnect = 1,
            WarnMe = 2,
        }

        public enum RDMScreenSize
        {
            Default = 0,
            FullScreen = 1,
            R640x480 = 2,
            R800x600 = 3,
            R1024x768 = 4,
            R1152x864 = 5,
            R1280x800 = 6,
            R1280x1024 = 7,
            R1440x900 = 8,
            R1400x1050 = 9,
            R1600x1024 = 10,
            R1600x1200 = 11,
            R1600x1280 = 12,
            R1680x1050 = 13,
            R1900x1200 = 14,
            R1920x1200 = 15,
            R2048x1536 = 16,
            R2560x2048 = 17,
            R3200x2400 = 18,
            R3840x2400 = 19,
            Custom = 20,
            CurrentScreenSize = 21,
            CurrentWorkAreaSize = 22,
        }

        public enum RDMSoundHook
        {
            BringToThisComputer = 0,
            DoNotPlay = 1,
            LeaveAtRemoteComputer = 2,

        }

        public enum RDMScreenColor
        {
            C256 = 0,
            C15Bits = 1,
            C16Bits = 2,
            C24Bits = 3,
            C32Bits = 4,
        }

        public enum RDMCredentialMode
        {
            None = 0,
            UserName = 1,
            UserNameAndPassword = 2,
        }

        public enum RDMPasswordStorage
        {
            Encrypted = 0,
            PlainText = 1,
        }

        public enum RDMGatewayCredentialsSource
        {
            UserPassword = 0,
        }

        /// <summary>
        /// Most reference and nullable properties from here on stay null when their element is
        /// absent. Callers can then tell "not given" apart from a false or zero value.
        /// </summary>
        [XmlElement]
        public string CreatedBy { get; set; }
        [XmlElement]
        public DateTime? CreationDateTime { get; set; }
        [XmlElement]
        public string CustomStatus { get; set; }
        [XmlElement]
        public string Description { get; set; }
        [XmlElement]
        public string DescriptionRtf { get; set; }
        [XmlElement]
        public string DescriptionUrl { get; set; }
        [XmlElement]
        public bool? Encrypt { get; set; }
        [XmlElement]
        public string Group { get; set; }
        [XmlElement]
        public string Url { get; set; }
        /// <summary>
        /// Guid is a non-nullable value type, so a missing ID element leaves the type's default
        /// value rather than null. The text must be in a format Guid accepts, or deserialization
        /// fails.
        /// </summary>
        [XmlElement]
        public Guid ID { get; set; }
        /// <summary>
        /// XmlSerializer encodes a byte array as base64 text inside this element, so an image grows
        /// by about a third in the XML.
        /// </summary>
        [XmlElement]
        public byte[] Image { get; set; }
        [XmlElement]
        public bool? IncludeInFavorite { get; set; }
        [XmlElement]
        public string Name { get; set; }
        [XmlElement]
        public bool? OpenEmbedded { get; set; }
        [XmlElement]
        public bool? ShowInTrayIcon {get;set;}
        [XmlElement]
        public int? SortPriority {get;set;}
        [XmlElement]
        public string Status {get;set;}
        [XmlElement]
        public string UpdatedBy {get;set;}
        [XmlElement]
        public DateTime? UpdateDateTime {get;set;}

        /// <summary>
        /// This Guid is kept apart from the Credentials object below. One entry can therefore carry
        /// an identifier, inline credential details, or both.
        /// </summary>
        [XmlElement]
        public Guid CredentialConnectionID { get; set; }
        /// <summary>
        /// Each child object is deserialized from a nested element whose inner element names come
        /// from that class's own properties. It stays null when the element is missing.
        /// </summary>
        [XmlElement]
        public RDMCredentials Credentials { get; set; }
        [XmlElement]
        public RDMGroupDetails GroupDetails { get; set; }

        // RDP
        [XmlElement]
        public RDMRDP RDP { get; set; }

        [XmlElement]
        public bool? Console { get; set; }
        /// <summary>
        /// Nullable enum: an absent element gives null. A present element must match a member name
        /// such as C24Bits exactly.
        /// </summary>
        [XmlElement]
        public RDMScreenColor? ScreenColor { get; set; }
        [XmlElement]
        public bool? SmartSizing { get; set; }
        /// <summary>
        /// The element stores only the member name, for example R1024x768 or Custom.
        /// </summary>
        [XmlElement]
        public RDMScreenSize? ScreenSize { get; set; }
        [XmlElement]
        public bool? UsesPrinters{ get; set; }
        [XmlElement]
        public bool? UsesClipboard{ get; set; }
        [XmlElement]
        public bool? UsesHardDrives{ get; set; }
        [XmlElement]
        public bool? UsesSerialPorts{ get; set; }
        [XmlElement]
        public bool? UsesSmartDevices{ get; set; }
        [XmlElement]
        public RDMSoundHook? SoundHook { get; set; }
        [XmlElement]
        public string AlternateShell { get; set; }
        [XmlElement]
        public string ShellWorkingDirectory { get; set; }
        [XmlElement]
        public bool? AutoReconnection{ get; set; }
        [XmlElement]
        public bool? FontSmoothing{ get; set; }
        [XmlElement]
        public bool? DesktopComposition{ get; set; }
        [XmlElement]
        public bool? DisableBitmapCache{ get; set; }
        [XmlElement]
        public bool? DisableFullWindowDrag{ get; set; }
        [XmlElement]
        public bool? DisableMenuAnims{ get; set; }
        [XmlElement]
        public bool? DisableThemes{ get; set; }
        [XmlElement]
        public bool? DisableWallpaper { get; set; }
        /// <summary>
        /// The element name and its matching member names must stay spelled as they are. Both are
        /// matched as text against the XML.
        /// </summary>
        [XmlElement]
        public RDMAuthentificationLevel? AuthentificationLevel { get; set; } 
        [XmlElement]
        public bool? DisableCursorBlinking { get; set; }
        /// <summary>
        /// Kept as raw string text; nothing in this class parses or validates it.
        /// </summary>
        [XmlElement]
        public string PreConnectionBlob { get; set; }
        [XmlElement]
        public bool? UsesDevices { get; set; }
        [XmlElement]
        public bool? DisplayConnectionBar { get; set; }

        /// <summary>
        /// Terminal, Web, LogMeIn and ILO are each a separate child element. WebBrowserUrl and
        /// WebBrowserApplication are plain strings on this class itself, not part of the Web
        /// object.
        /// </summary>
        [XmlElement]
        public RDMTerminal Terminal { get; set; }
        [XmlElement]
        public RDMWeb Web { get; set; }
        [XmlElement]
        public string WebBrowserUrl { get; set; }
        [XmlElement]
        public string WebBrowserApplication { get; set; }
        [XmlElement]
        public RDMLogMeIn LogMeIn { get; set; }
        [XmlElement]
        public RDMiLO ILO { get; set; }
    }
}
