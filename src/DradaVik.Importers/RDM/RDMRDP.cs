using System;
using System.Xml.Serialization;

namespace DradaVik.Importers.RDM
{
	/// <summary>
	/// XML shape of the RDP settings. The property names are the element names, so renaming one
	/// stops existing files from filling it.
	/// </summary>
	[Serializable]
	public class RDMRDP
	{
		/// <summary>
		/// Enum members are matched by name in the XML. Renaming a member breaks reading, while
		/// reordering does not.
		/// </summary>
		public enum RDMRDPType
		{
			Normal,
			Azure,
			HyperV
		}

		public enum RDMRDPGatewayProfileUsageMethod
		{
			Default,
			Explicit
		}

		public enum RDMRDPVideoPlaybackMode
		{
			Disabled,
			Default
		}

		/// <summary>
		/// GatewayUsageMethod is not nullable, so an absent element reads as ProxyModeNoneDirect,
		/// the first member.
		/// </summary>
		public enum RDMRDPGatewayUsageMethod
		{
			ProxyModeNoneDirect,
			ModeDirect,
			ProxyModeDetect,
			ProxyModeDefault,
			NoneDetect
		}

		/// <summary>
		/// An absent RDPType element leaves this field at Normal.
		/// </summary>
		private RDMRDPType rdpType;

		private string hyperVInstanceID;

		/// <summary>
		/// CustomWidth and CustomHeight are nullable. A missing element stays null instead of
		/// becoming 0, so callers can tell "not set" from a zero size.
		/// </summary>
		private int? customWidth;

		private int? customHeight;

		private bool? multiMonitors;

		private bool? windowsKeyPassthroughMac;

		private bool? audioCaptureRedirectionMode;

		private string keyboardLayoutStr;

		private bool? networkLevelAuthentication;

		private string gatewayDomain;

		private string gatewayHostname;

		/// <summary>
		/// This enum field is not nullable, so an absent element reads as Default.
		/// </summary>
		private RDMRDPGatewayProfileUsageMethod gatewayProfileUsageMethod;

		private string gatewaySafePassword;

		private RDMRDPGatewayUsageMethod gatewayUsageMethod;

		private string gatewayUserName;

		private bool? compression;

		private bool? redirectDirectX;

		/// <summary>
		/// VideoPlaybackMode and GatewayCredentialsSource are nullable, unlike the other enum
		/// fields here. A missing element stays null rather than falling back to the first member.
		/// </summary>
		private RDMRDPVideoPlaybackMode? videoPlaybackMode;

		private string loadBalanceInfo;

		private bool? promptForCredentials;

		private bool? useRedirectionServerName;

		private bool? enableSuperPan;

		private RDMConnection.RDMGatewayCredentialsSource? gatewayCredentialsSource;

		private string gatewayProfile;

		[XmlElement]
		public RDMRDPType RDPType
		{
			get
			{
				return rdpType;
			}
			set
			{
				rdpType = value;
			}
		}

		[XmlElement]
		public string HyperVInstanceID
		{
			get
			{
				return hyperVInstanceID;
			}
			set
			{
				hyperVInstanceID = value;
			}
		}

		[XmlElement]
		public int? CustomWidth
		{
			get
			{
				return customWidth;
			}
			set
			{
				customWidth = value;
			}
		}

		[XmlElement]
		public int? CustomHeight
		{
			get
			{
				return customHeight;
			}
			set
			{
				customHeight = value;
			}
		}

		[XmlElement]
		public bool? MultiMonitors
		{
			get
			{
				return multiMonitors;
			}
			set
			{
				multiMonitors = value;
			}
		}

		[XmlElement]
		public bool? WindowsKeyPassthroughMac
		{
			get
			{
				return windowsKeyPassthroughMac;
			}
			set
			{
				windowsKeyPassthroughMac = value;
			}
		}

		[XmlElement]
		public bool? AudioCaptureRedirectionMode
		{
			get
			{
				return audioCaptureRedirectionMode;
			}
			set
			{
				audioCaptureRedirectionMode = value;
			}
		}

		[XmlElement]
		public string KeyboardLayoutStr
		{
			get
			{
				return keyboardLayoutStr;
			}
			set
			{
				keyboardLayoutStr = value;
			}
		}

		[XmlElement]
		public bool? NetworkLevelAuthentication
		{
			get
			{
				return networkLevelAuthentication;
			}
			set
			{
				networkLevelAuthentication = value;
			}
		}

		[XmlElement]
		public string GatewayDomain
		{
			get
			{
				return gatewayDomain;
			}
			set
			{
				gatewayDomain = value;
			}
		}

		[XmlElement]
		public string GatewayHostname
		{
			get
			{
				return gatewayHostname;
			}
			set
			{
				gatewayHostname = value;
			}
		}

		[XmlElement]
		public RDMRDPGatewayProfileUsageMethod GatewayProfileUsageMethod
		{
			get
			{
				return gatewayProfileUsageMethod;
			}
			set
			{
				gatewayProfileUsageMethod = value;
			}
		}

		/// <summary>
		/// Kept only as the string found in the file. This class neither encrypts nor decrypts it.
		/// </summary>
		[XmlElement]
		public string GatewaySafePassword
		{
			get
			{
				return gatewaySafePassword;
			}
			set
			{
				gatewaySafePassword = value;
			}
		}

		[XmlElement]
		public RDMRDPGatewayUsageMethod GatewayUsageMethod
		{
			get
			{
				return gatewayUsageMethod;
			}
			set
			{
				gatewayUsageMethod = value;
			}
		}

		[XmlElement]
		public string GatewayUserName
		{
			get
			{
				return gatewayUserName;
			}
			set
			{
				gatewayUserName = value;
			}
		}

		[XmlElement]
		public bool? Compression
		{
			get
			{
				return compression;
			}
			set
			{
				compression = value;
			}
		}

		[XmlElement]
		public bool? RedirectDirectX
		{
			get
			{
				return redirectDirectX;
			}
			set
			{
				redirectDirectX = value;
			}
		}

		[XmlElement]
		public RDMRDPVideoPlaybackMode? VideoPlaybackMode
		{
			get
			{
				return videoPlaybackMode;
			}
			set
			{
				videoPlaybackMode = value;
			}
		}

		[XmlElement]
		public string LoadBalanceInfo
		{
			get
			{
				return loadBalanceInfo;
			}
			set
			{
				loadBalanceInfo = value;
			}
		}

		[XmlElement]
		public bool? PromptForCredentials
		{
			get
			{
				return promptForCredentials;
			}
			set
			{
				promptForCredentials = value;
			}
		}

		[XmlElement]
		public bool? UseRedirectionServerName
		{
			get
			{
				return useRedirectionServerName;
			}
			set
			{
				useRedirectionServerName = value;
			}
		}

		[XmlElement]
		public bool? EnableSuperPan
		{
			get
			{
				return enableSuperPan;
			}
			set
			{
				enableSuperPan = value;
			}
		}

		[XmlElement]
		public RDMConnection.RDMGatewayCredentialsSource? GatewayCredentialsSource
		{
			get
			{
				return gatewayCredentialsSource;
			}
			set
			{
				gatewayCredentialsSource = value;
			}
		}

		[XmlElement]
		public string GatewayProfile
		{
			get
			{
				return gatewayProfile;
			}
			set
			{
				gatewayProfile = value;
			}
		}
	}
}
