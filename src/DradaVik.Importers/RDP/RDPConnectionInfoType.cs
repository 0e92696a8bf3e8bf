/*
 * Holds one set of connection settings as flat, mutable properties. Each property is a plain
 * get/set wrapper over a private backing field, with no validation, conversion or side effects.
 * String fields start as empty strings and int fields start at zero, so a new instance reads as
 * empty or zero everywhere until callers assign values. Nothing in the type fills itself in:
 * whatever code populates it chooses the values and the order, and reading a property back returns
 * exactly what was last assigned.
 */
namespace DradaVik.Importers.RDP
{
	/// <summary>
	/// RDPConnectionInfoType
	/// </summary>
	public class RDPConnectionInfoType
	{
		/// <summary>
		/// Starts as an empty string rather than null, so reading FileName on a new instance gives
		/// "". The setter still accepts null and stores it as given.
		/// </summary>
		string _FileName = string.Empty;

		public string FileName
		{
			get { return _FileName; }
			set { _FileName = value; }
		}


		/// <summary>
		/// Int fields have no range check. The setter stores any value, so -1 or int.MaxValue reads
		/// back unchanged. An unset field reads 0, which callers cannot tell apart from an explicit
		/// 0.
		/// </summary>
		int _screenmode_id;
		/// <summary>
		/// Public names drop the underscores in their backing field names, so screenmodeid is the
		/// name outside code binds to, not screenmode_id.
		/// </summary>
		public int screenmodeid
		{
			get { return _screenmode_id; }
			set { _screenmode_id = value; }
		}
		

		int _use_multimon;
		public int usemultimon
		{
			get { return _use_multimon; }
			set { _use_multimon = value; }
		}
		

		/// <summary>
		/// Width and height are stored independently. Nothing here ties them to each other or to
		/// screenmodeid, so a caller that changes one has to set the other itself.
		/// </summary>
		int _desktopwidth;
		public int desktopwidth
		{
			get { return _desktopwidth; }
			set { _desktopwidth = value; }
		}
		

		int _desktopheight;
		public int desktopheight
		{
			get { return _desktopheight; }
			set { _desktopheight = value; }
		}
		

		int _session_bpp;
		public int sessionbpp
		{
			get { return _session_bpp; }
			set { _session_bpp = value; }
		}
		

		/// <summary>
		/// Kept as an opaque string and not parsed into numbers here. For example, assigning "abc"
		/// is accepted, so any format check belongs to the code that reads it.
		/// </summary>
		string _winposstr = string.Empty;
		public string winposstr
		{
			get { return _winposstr; }
			set { _winposstr = value; }
		}
		

		int _compression;
		public int compression
		{
			get { return _compression; }
			set { _compression = value; }
		}
		

		int _keyboardhook;
		public int keyboardhook
		{
			get { return _keyboardhook; }
			set { _keyboardhook = value; }
		}
		

		int _audiocapturemode;
		public int audiocapturemode
		{
			get { return _audiocapturemode; }
			set { _audiocapturemode = value; }
		}
		

		int _videoplaybackmode;
		public int videoplaybackmode
		{
			get { return _videoplaybackmode; }
			set { _videoplaybackmode = value; }
		}
		

		int _connectiontype;
		public int connectiontype
		{
			get { return _connectiontype; }
			set { _connectiontype = value; }
		}
		

		/// <summary>
		/// Like every other int flag here, this accepts any integer, not only 0 or 1. A value of 2
		/// is stored and returned as 2.
		/// </summary>
		int _displayconnectionbar;
		public int displayconnectionbar
		{
			get { return _displayconnectionbar; }
			set { _displayconnectionbar = value; }
		}
		

		int _disable_wallpaper;
		public int disablewallpaper
		{
			get { return _disable_wallpaper; }
			set { _disable_wallpaper = value; }
		}
		

		int _allow_font_smoothing;
		public int allowfontsmoothing
		{
			get { return _allow_font_smoothing; }
			set { _allow_font_smoothing = value; }
		}
		

		int _allow_desktop_composition;
		public int allowdesktopcomposition
		{
			get { return _allow_desktop_composition; }
			set { _allow_desktop_composition = value; }
		}
		

		int _disable_full_window_drag;
		public int disablefullwindowdrag
		{
			get { return _disable_full_window_drag; }
			set { _disable_full_window_drag = value; }
		}
		

		int _disable_menu_anims;
		public int disablemenuanims
		{
			get { return _disable_menu_anims; }
			set { _disable_menu_anims = value; }
		}
		

		int _disable_themes;
		public int disablethemes
		{
			get { return _disable_themes; }
			set { _disable_themes = value; }
		}
		

		int _disable_cursor_setting;
		public int disablecursorsetting
		{
			get { return _disable_cursor_setting; }
			set { _disable_cursor_setting = value; }
		}
		

		int _bitmapcachepersistenable;
		public int bitmapcachepersistenable
		{
			get { return _bitmapcachepersistenable; }
			set { _bitmapcachepersistenable = value; }
		}
		

		/// <summary>
		/// The whole address stays in one string. Nothing here splits it into parts, and it starts
		/// as "" until assigned.
		/// </summary>
		string _fulladdress = string.Empty;
		public string fulladdress
		{
			get { return _fulladdress; }
			set { _fulladdress = value; }
		}
		

		int _audiomode;
		public int audiomode
		{
			get { return _audiomode; }
			set { _audiomode = value; }
		}
		

		int _redirectprinters;
		public int redirectprinters
		{
			get { return _redirectprinters; }
			set { _redirectprinters = value; }
		}
		

		int _redirectcomports;
		public int redirectcomports
		{
			get { return _redirectcomports; }
			set { _redirectcomports = value; }
		}
		

		int _redirectsmartcards;
		public int redirectsmartcards
		{
			get { return _redirectsmartcards; }
			set { _redirectsmartcards = value; }
		}
		

		int _redirectclipboard;
		public int redirectclipboard
		{
			get { return _redirectclipboard; }
			set { _redirectclipboard = value; }
		}
		

		int _redirectposdevices;
		public int redirectposdevices
		{
			get { return _redirectposdevices; }
			set { _redirectposdevices = value; }
		}
		

		int _redirectdirectx;
		public int redirectdirectx
		{
			get { return _redirectdirectx; }
			set { _redirectdirectx = value; }
		}
		

		int _autoreconnectionenabled;
		public int autoreconnectionenabled
		{
			get { return _autoreconnectionenabled; }
			set { _autoreconnectionenabled = value; }
		}
		

		/// <summary>
		/// Stored as a bare int with no enum or allowed set. Meaning is assigned only by the code
		/// that reads it.
		/// </summary>
		int _authentication_level;
		public int authenticationlevel
		{
			get { return _authentication_level; }
			set { _authentication_level = value; }
		}
		

		int _prompt_for_credentials;
		public int promptforcredentials
		{
			get { return _prompt_for_credentials; }
			set { _prompt_for_credentials = value; }
		}
		

		int _negotiate_security_layer;
		public int negotiatesecuritylayer
		{
			get { return _negotiate_security_layer; }
			set { _negotiate_security_layer = value; }
		}
		

		int _remoteapplicationmode;
		public int remoteapplicationmode
		{
			get { return _remoteapplicationmode; }
			set { _remoteapplicationmode = value; }
		}
		

		/// <summary>
		/// username, domain and password are separate fields, and this type never joins them.
		/// Setting one leaves the others as they were.
		/// </summary>
		string _username = string.Empty;
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		

		string _alternateshell = string.Empty;
		public string alternateshell
		{
			get { return _alternateshell; }
			set { _alternateshell = value; }
		}
		

		string _shellworkingdirectory = string.Empty;
		public string shellworkingdirectory
		{
			get { return _shellworkingdirectory; }
			set { _shellworkingdirectory = value; }
		}
		

		string _gatewayhostname = string.Empty;
		public string gatewayhostname
		{
			get { return _gatewayhostname; }
			set { _gatewayhostname = value; }
		}
		

		int _gatewayusagemethod;
		public int gatewayusagemethod
		{
			get { return _gatewayusagemethod; }
			set { _gatewayusagemethod = value; }
		}
		

		int _gatewaycredentialssource;
		public int gatewaycredentialssource
		{
			get { return _gatewaycredentialssource; }
			set { _gatewaycredentialssource = value; }
		}
		

		int _gatewayprofileusagemethod;
		public int gatewayprofileusagemethod
		{
			get { return _gatewayprofileusagemethod; }
			set { _gatewayprofileusagemethod = value; }
		}
		

		int _promptcredentialonce;
		public int promptcredentialonce
		{
			get { return _promptcredentialonce; }
			set { _promptcredentialonce = value; }
		}
		

		int _useredirectionservername;
		public int useredirectionservername
		{
			get { return _useredirectionservername; }
			set { _useredirectionservername = value; }
		}
		

		/// <summary>
		/// devicestoredirect and drivestoredirect are free-form strings, independent of the int
		/// redirectdrives further down. Changing one does not update the others.
		/// </summary>
		string _devicestoredirect = string.Empty;
		public string devicestoredirect
		{
			get { return _devicestoredirect; }
			set { _devicestoredirect = value; }
		}
		

		string _drivestoredirect = string.Empty;
		public string drivestoredirect
		{
			get { return _drivestoredirect; }
			set { _drivestoredirect = value; }
		}
		

		int _smartsizing;
		public int smartsizing
		{
			get { return _smartsizing; }
			set { _smartsizing = value; }
		}
		

		int _connecttoconsole;
		public int connecttoconsole
		{
			get { return _connecttoconsole; }
			set { _connecttoconsole = value; }
		}
		

		int _redirectdrives;
		public int redirectdrives
		{
			get { return _redirectdrives; }
			set { _redirectdrives = value; }
		}
		

		/// <summary>
		/// disablefontsmoothing and allowfontsmoothing are separate fields. Both can be non-zero at
		/// once, and nothing here reconciles them.
		/// </summary>
		int _disable_font_smoothing;
		public int disablefontsmoothing
		{
			get { return _disable_font_smoothing; }
			set { _disable_font_smoothing = value; }
		}
		

		string _domain = string.Empty;
		public string domain
		{
			get { return _domain; }
			set { _domain = value; }
		}
		

		/// <summary>
		/// Held exactly as assigned, with no encoding or decoding applied here. Readers get
		/// whatever form the populating code supplied.
		/// </summary>
		string _password = string.Empty;
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		

		/// <summary>
		/// cordlabel starts as "" like the other strings. It has no link to FileName or
		/// fulladdress.
		/// </summary>
		string _cordlabel = string.Empty;
		public string cordlabel
		{
			get { return _cordlabel; }
			set { _cordlabel = value; }
		}
		

		/// <summary>
		/// An int kept separately from password. Setting it neither clears nor fills the password
		/// string, and a non-zero value here with an empty password is accepted.
		/// </summary>
		int _cordsavepassword;
		public int cordsavepassword
		{
			get { return _cordsavepassword; }
			set { _cordsavepassword = value; }
		}
		

		int _cordfullscreen;
		public int cordfullscreen
		{
			get { return _cordfullscreen; }
			set { _cordfullscreen = value; }
		}
		

		/// <summary>
		/// No bounds check, so negative values such as -1 are stored as given. Any index range is
		/// left to callers.
		/// </summary>
		int _cordrowindex;
		public int cordrowindex
		{
			get { return _cordrowindex; }
			set { _cordrowindex = value; }
		}
		

		int _cordhotkey;
		public int cordhotkey
		{
			get { return _cordhotkey; }
			set { _cordhotkey = value; }
		}
		

		/// <summary>
		/// This name carries a capital M. Anything that matches members by exact, case-sensitive
		/// name must use corddisplayMode.
		/// </summary>
		int _corddisplayMode;
		public int corddisplayMode
		{
			get { return _corddisplayMode; }
			set { _corddisplayMode = value; }
		}
		
	}
}
