using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using RoyalDocumentLibrary;
using DradaVik.Importers.RDP;
using DradaVik.Importers.mRemote;

internal sealed class ActivityServiceDeploymentOptions
{
	internal static Assembly IncreaseReference()
	{
		return Assembly.GetExecutingAssembly();
	}
}

internal sealed class ActivitySiteClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.compression;
	}
}

internal sealed class ActivityStackClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.redirectprinters;
	}
}

internal sealed class ActivityTokenClientLayout
{
	internal static bool IncreaseReference(string reason, string previousGenerator)
	{
		// Uses the current culture's comparison, not an ordinal one. Results for some characters
		// can differ between machines with different cultures.
		return reason.StartsWith(previousGenerator);
	}
}

internal sealed class AddinConverterClientLayout
{
	internal static IEnumerator IncreaseReference(XmlNodeList reason)
	{
		return reason.GetEnumerator();
	}
}

internal sealed class AddinSettingsDeploymentOptions
{
	internal static byte[] IncreaseReference(long reason)
	{
		// The byte order follows the platform's endianness (BitConverter.IsLittleEndian). Code
		// that needs a fixed order must reverse the result itself.
		return BitConverter.GetBytes(reason);
	}
}

internal sealed class AddinTokenClientLayout
{
	internal static string IncreaseReference(object reason, object previousGenerator)
	{
		// string.Concat treats a null argument as empty. Concat(null, "x") gives "x".
		return string.Concat(reason, previousGenerator);
	}
}

internal sealed class AddinTreeClientLayout
{
	internal static byte[] IncreaseReference(HashAlgorithm reason, byte[] previousGenerator)
	{
		return reason.ComputeHash(previousGenerator);
	}
}

internal sealed class AspectDesignerDeploymentOptions
{
	internal static readonly MemoryStream reason;
}

internal sealed class AspectListDeploymentOptions
{
	/// <summary>
	/// Must be paired with the Monitor.Exit wrapper on the same object, on the same thread,
	/// normally in a finally block. An unmatched Enter keeps the lock held.
	/// </summary>
	internal static void IncreaseReference(object reason)
	{
		Monitor.Enter(reason);
	}
}

internal sealed class AssemblyHelperClientLayout
{
	internal static void IncreaseReference(RoyalVNCConnection reason, int previousGenerator)
	{
		reason.MouseCursorMode = previousGenerator;
	}
}

internal sealed class AssemblyInvokerClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.DesktopComposition = previousGenerator;
	}
}

internal sealed class AssemblyLayoutClientLayout
{
	internal static string IncreaseReference(ref char reason)
	{
		return reason.ToString();
	}
}

internal sealed class AssemblyListClientLayout
{
	internal static bool IncreaseReference(Version reason, Version previousGenerator)
	{
		// Version's comparison operators treat null as less than any instance rather than
		// throwing.
		return reason < previousGenerator;
	}
}

internal sealed class AssemblyScopeClientLayout
{
	internal static string IncreaseReference(XmlNode reason)
	{
		return reason.LocalName;
	}
}

internal sealed class AssistantHelperClientLayout
{
	internal static bool IncreaseReference(string reason, string previousGenerator)
	{
		// Ordinal, case-sensitive inequality. "Abc" and "abc" count as different.
		return reason != previousGenerator;
	}
}

internal sealed class AssistantQueueClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.audiomode;
	}
}

internal sealed class BitmapContextClientLayout
{
	internal static bool IncreaseReference(string reason)
	{
		// Accepts only "True" or "False", case-insensitive and with surrounding whitespace
		// allowed. Anything else, such as "1", throws FormatException, and null throws
		// ArgumentNullException.
		return bool.Parse(reason);
	}
}

internal sealed class BitmapSettingsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.GatewayCredentialsSource = previousGenerator;
	}
}

internal sealed class BookmarkClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.ShowDesktopBackground = previousGenerator;
	}
}

internal sealed class BookmarkFactoryClientLayout
{
	/// <summary>
	/// The decryptor captures the algorithm's current Key and IV. Set them through the Key and IV
	/// wrappers before calling this.
	/// </summary>
	internal static ICryptoTransform IncreaseReference(SymmetricAlgorithm reason)
	{
		return reason.CreateDecryptor();
	}
}

internal sealed class BookmarkInvokerClientLayout
{
	internal static string IncreaseReference()
	{
		return Environment.NewLine;
	}
}

internal sealed class BookmarkServiceClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.SmartReconnect = previousGenerator;
	}
}

internal sealed class BuilderAttributeDeploymentOptions
{
	internal static string IncreaseReference(ResolveEventArgs reason)
	{
		return reason.Name;
	}
}

internal sealed class BuilderDeploymentOptions
{
	internal static readonly RoyalDocument reason;
}

internal sealed class BuilderProviderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, string previousGenerator)
	{
		reason.DrivesToRedirect = previousGenerator;
	}
}

internal sealed class ClientClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RedirectDrives;
	}
}

internal sealed class ClientCollectionClientLayout
{
	internal static bool IncreaseReference(string reason)
	{
		// Whitespace-only text counts as blank here. The IsNullOrEmpty wrapper does not treat it
		// that way.
		return string.IsNullOrWhiteSpace(reason);
	}
}

internal sealed class ClientEditorDeploymentOptions
{
	internal static Assembly IncreaseReference(string reason)
	{
		// Throws FileNotFoundException if the name cannot be resolved. While an AssemblyResolve
		// handler is registered, this can re-enter it.
		return Assembly.Load(reason);
	}
}

internal sealed class ClientEventArgsClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RedirectPrinters;
	}
}

internal sealed class ClientHelperClientLayout
{
	internal static long IncreaseReference(Stream reason)
	{
		return reason.Length;
	}
}

internal sealed class ClientManagerClientLayout
{
	internal static RoyalBase IncreaseReference(RoyalStore reason, string previousGenerator, bool childAddress)
	{
		return reason.CreateObjectOfType(previousGenerator, childAddress);
	}
}

internal sealed class CommandResolverDeploymentOptions
{
	internal static readonly XmlDocument reason;
}

internal sealed class CommandSerializerClientLayout
{
	internal static XmlAttribute IncreaseReference(XmlAttributeCollection reason, string previousGenerator)
	{
		// The indexer returns null when no attribute has that name, so callers must null-check
		// before reading Value.
		return reason[previousGenerator];
	}
}

internal sealed class ComponentCollectionDeploymentOptions
{
	internal static char IncreaseReference(string reason, int previousGenerator)
	{
		// Throws IndexOutOfRangeException for an index outside 0 to Length - 1.
		return reason[previousGenerator];
	}
}

internal sealed class ComponentEditorClientLayout
{
	internal static int IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RDPPort;
	}
}

internal sealed class ComponentStreamDeploymentOptions
{
	internal static readonly RoyalRDSConnection reason;
}

internal sealed class ConditionCollectionClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.ConnectToAdministerOrConsole = previousGenerator;
	}
}

internal sealed class ConditionOptionsClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RedirectKeys;
	}
}

internal sealed class ConditionResolverClientLayout
{
	internal static int IncreaseReference(string reason)
	{
		// Throws on null, on empty or non-numeric text, and on values outside the Int32 range. Use
		// the TryParse wrapper when the input may be malformed.
		return int.Parse(reason);
	}
}

internal sealed class ConditionServiceClientLayout
{
	internal static bool IncreaseReference(string reason, string previousGenerator)
	{
		// The == operator compares ordinally and case-sensitively. Two nulls are equal.
		return reason == previousGenerator;
	}
}

internal sealed class ConditionSetClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.DisplayConnectionBar = previousGenerator;
	}
}

internal sealed class ConditionTableClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.FileName;
	}
}

internal sealed class ConfigResolverClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.fulladdress;
	}
}

internal sealed class ConnectionClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.gatewayhostname;
	}
}

internal sealed class ConnectionEventArgsDeploymentOptions
{
	internal static readonly Exception reason;
}

internal sealed class ConnectionListClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.audiocapturemode;
	}
}

internal sealed class ConnectionLoaderClientLayout
{
	internal static string IncreaseReference(ref bool reason)
	{
		return reason.ToString();
	}
}

internal sealed class ConnectionScopeClientLayout
{
	internal static RoyalFolder IncreaseReference(string reason, RoyalStore previousGenerator, RoyalFolder childAddress)
	{
		return mRemoteImportManager.Import(reason, previousGenerator, childAddress);
	}
}

internal sealed class ConnectionSetClientLayout
{
	internal static XmlAttributeCollection IncreaseReference(XmlNode reason)
	{
		// Null for node types that cannot carry attributes, such as text nodes.
		return reason.Attributes;
	}
}

internal sealed class ConnectionTypeClientLayout
{
	internal static bool IncreaseReference()
	{
		// SkipPasswords is static on mRemoteImportManager, so the value read here is shared by
		// every import in the process.
		return mRemoteImportManager.SkipPasswords;
	}
}

internal sealed class ContextDesignerClientLayout
{
	internal static string IncreaseReference(string reason, int previousGenerator, int childAddress)
	{
		// Throws ArgumentOutOfRangeException when start plus length runs past the end of the
		// string.
		return reason.Substring(previousGenerator, childAddress);
	}
}

internal sealed class ContextOptionsDeploymentOptions
{
	internal static readonly object reason;
}

internal sealed class ContextQueueClientLayout
{
	internal static string IncreaseReference(string reason)
	{
		return reason.Trim();
	}
}

internal sealed class ContextResolverClientLayout
{
	internal static string IncreaseReference(string reason, string previousGenerator, string childAddress)
	{
		// Null arguments contribute nothing rather than throwing.
		return string.Concat(reason, previousGenerator, childAddress);
	}
}

internal sealed class ContextSerializerDeploymentOptions
{
	internal static int IncreaseReference(string reason, string previousGenerator)
	{
		// The string overload of IndexOf is culture-sensitive, and an empty search string returns
		// 0.
		return reason.IndexOf(previousGenerator);
	}
}

internal sealed class ContextServiceClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RedirectPorts;
	}
}

internal sealed class ContextSetClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.RedirectSmartCards;
	}
}

internal sealed class ContextSiteClientLayout
{
	internal static MD5CryptoServiceProvider IncreaseReference()
	{
		return new MD5CryptoServiceProvider();
	}
}

internal sealed class ContextStreamClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.username;
	}
}

internal sealed class ContextTokenClientLayout
{
	/// <summary>
	/// List&lt;T&gt;.Enumerator is a struct, so it is passed by ref. Taking it by value would
	/// advance a copy, and the caller's loop would never move forward.
	/// </summary>
	internal static bool IncreaseReference(ref List<RDPConnectionInfoType>.Enumerator reason)
	{
		return reason.MoveNext();
	}
}

internal sealed class ControlInvokerDeploymentOptions
{
	internal static long IncreaseReference(string reason, NumberStyles previousGenerator)
	{
		// The NumberStyles argument decides the accepted form. For example, HexNumber turns "FF"
		// into 255 but rejects a "0x" prefix.
		return long.Parse(reason, previousGenerator);
	}
}

internal sealed class DatabaseEventArgsDeploymentOptions
{
	internal static string[] IncreaseReference(Assembly reason)
	{
		return reason.GetManifestResourceNames();
	}
}

internal sealed class DatabaseLoaderClientLayout
{
	internal static void IncreaseReference(List<string> reason, string previousGenerator)
	{
		reason.Add(previousGenerator);
	}
}

internal sealed class DatabaseServiceClientLayout
{
	internal static void IncreaseReference(XmlDocument reason, string previousGenerator)
	{
		// The argument is a path or URL. Malformed XML throws XmlException.
		reason.Load(previousGenerator);
	}
}

internal sealed class DatabaseTokenClientLayout
{
	internal static void IncreaseReference(List<RDPConnectionInfoType> reason, RDPConnectionInfoType previousGenerator)
	{
		reason.Add(previousGenerator);
	}
}

internal sealed class DeviceEventArgsClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.redirectcomports;
	}
}

internal sealed class DeviceSiteClientLayout
{
	internal static void IncreaseReference(RoyalBase reason, string previousGenerator)
	{
		reason.Description = previousGenerator;
	}
}

internal sealed class DialogLoaderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.ShowThemes = previousGenerator;
	}
}

internal sealed class DialogManagerClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.ShowMenuAnimations = previousGenerator;
	}
}

internal sealed class DialogResolverClientLayout
{
	internal static string IncreaseReference(TextReader reason)
	{
		// Returns null at end of input. Line terminators are not included in the result.
		return reason.ReadLine();
	}
}

internal sealed class DialogTypeClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.Compression = previousGenerator;
	}
}

internal sealed class DirectoryClientLayout
{
	internal static void IncreaseReference(RoyalSSHConnection reason, string previousGenerator, string childAddress)
	{
		reason.SetConnectionType(previousGenerator, childAddress);
	}
}

internal sealed class DirectoryHelperClientLayout
{
	internal static void IncreaseReference(RoyalObject reason, string previousGenerator)
	{
		reason.CredentialUsername = previousGenerator;
	}
}

internal sealed class DiskDictionaryClientLayout
{
}

internal sealed class DiskSetClientLayout
{
	internal static void IncreaseReference(RoyalObject reason, bool previousGenerator)
	{
		reason.CredentialAutologon = previousGenerator;
	}
}

internal sealed class DockingPaneConverterClientLayout
{
	internal static string IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.MacAddress;
	}
}

internal sealed class DockingPaneHelperClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.disablethemes;
	}
}

internal sealed class DockingPaneScopeClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.shellworkingdirectory;
	}
}

internal sealed class DockingPaneStackClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.authenticationlevel;
	}
}

internal sealed class DockingPaneTreeClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.disablefullwindowdrag;
	}
}

internal sealed class DomainLayoutClientLayout
{
	internal static Version IncreaseReference(int reason, int previousGenerator)
	{
		// Builds a two-part version. Build and Revision stay -1, so it compares below any version
		// with the same major and minor and an explicit build.
		return new Version(reason, previousGenerator);
	}
}

internal sealed class DomainServiceClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.ConnectToAdministerOrConsole;
	}
}

internal sealed class DomainSetClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.AuthenticationLevel = previousGenerator;
	}
}

internal sealed class DriveCollectionClientLayout
{
}

internal sealed class DriveConverterDeploymentOptions
{
	internal static AppDomain IncreaseReference()
	{
		return AppDomain.CurrentDomain;
	}
}

internal sealed class DriveEditorClientLayout
{
	internal static InvalidDataException IncreaseReference(string reason)
	{
		return new InvalidDataException(reason);
	}
}

internal sealed class DriveOptionsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.ColorDepth = previousGenerator;
	}
}

internal sealed class DriveResolverClientLayout
{
	internal static RoyalRDSConnection IncreaseReference(RoyalStore reason)
	{
		return new RoyalRDSConnection(reason);
	}
}

internal sealed class DriveSiteClientLayout
{
	internal static void IncreaseReference(RoyalVNCConnection reason, string previousGenerator)
	{
		reason.MacAddress = previousGenerator;
	}
}

internal sealed class DriveStreamClientLayout
{
	internal static string IncreaseReference(RoyalEventArgs reason)
	{
		return reason.Result;
	}
}

internal sealed class DriveTableClientLayout
{
	internal static StringBuilder IncreaseReference(StringBuilder reason, string previousGenerator)
	{
		return reason.Append(previousGenerator);
	}
}

internal sealed class EditorStreamClientLayout
{
	internal static string IncreaseReference(Encoding reason, byte[] previousGenerator, int childAddress, int container)
	{
		return reason.GetString(previousGenerator, childAddress, container);
	}
}

internal sealed class EditorTokenClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.gatewaycredentialssource;
	}
}

internal sealed class EditorTypeClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.FontSmoothing = previousGenerator;
	}
}

internal sealed class EmulatorClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.ShowWindowContentsWhileDragging = previousGenerator;
	}
}

internal sealed class EmulatorListClientLayout
{
	/// <summary>
	/// Throws CryptographicException if the array length is not a valid key size for the algorithm.
	/// </summary>
	internal static void IncreaseReference(SymmetricAlgorithm reason, byte[] previousGenerator)
	{
		reason.Key = previousGenerator;
	}
}

internal sealed class EmulatorTableClientLayout
{
	internal static string IncreaseReference(XmlNode reason)
	{
		// Element nodes have a null Value. Read it from attribute or text nodes.
		return reason.Value;
	}
}

internal sealed class FileListDeploymentOptions
{
	/// <summary>
	/// Each call adds another subscription. Calling it twice with the same handler makes the
	/// handler run twice per resolve request.
	/// </summary>
	internal static void IncreaseReference(AppDomain reason, ResolveEventHandler previousGenerator)
	{
		reason.AssemblyResolve += previousGenerator;
	}
}

internal sealed class FileSerializerClientLayout
{
}

internal sealed class FileSettingsClientLayout
{
	/// <summary>
	/// Returns the struct enumerator by value. Callers must keep it in a variable and pass it by
	/// ref to the MoveNext and Current wrappers.
	/// </summary>
	internal static List<RDPConnectionInfoType>.Enumerator IncreaseReference(List<RDPConnectionInfoType> reason)
	{
		return reason.GetEnumerator();
	}
}

internal sealed class FileTreeClientLayout
{
	internal static string IncreaseReference(RoyalVNCConnection reason)
	{
		return reason.MacAddress;
	}
}

internal sealed class FormHelperClientLayout
{
	internal static List<string> IncreaseReference(RDPImportSpecification reason)
	{
		return reason.Files;
	}
}

internal sealed class FormScopeClientLayout
{
	internal static bool IncreaseReference(string reason)
	{
		return string.IsNullOrEmpty(reason);
	}
}

internal sealed class FormSettingsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.SmartSizing = previousGenerator;
	}
}

internal sealed class FormStreamClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectSmartCards = previousGenerator;
	}
}

internal sealed class FormTokenClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectPorts = previousGenerator;
	}
}

internal sealed class FormTypeClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.smartsizing;
	}
}

internal sealed class FunctionAttributeClientLayout
{
	internal static void IncreaseReference(RoyalBase reason, string previousGenerator)
	{
		reason.CreatedBy = previousGenerator;
	}
}

internal sealed class FunctionDesignerClientLayout
{
	internal static XmlNodeList IncreaseReference(XmlNode reason, string previousGenerator)
	{
		// The argument is an XPath expression evaluated relative to this node. An invalid
		// expression throws XPathException.
		return reason.SelectNodes(previousGenerator);
	}
}

internal sealed class FunctionInvokerClientLayout
{
	internal static void IncreaseReference(RoyalVNCConnection reason, int previousGenerator)
	{
		reason.Port = previousGenerator;
	}
}

internal sealed class FunctionListDeploymentOptions
{
	internal static byte[] IncreaseReference(MemoryStream reason)
	{
		return reason.ToArray();
	}
}

internal sealed class FunctionOptionsClientLayout
{
	internal static List<RDPConnectionInfoType> IncreaseReference()
	{
		return new List<RDPConnectionInfoType>();
	}
}

internal sealed class FunctionSiteClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.desktopwidth;
	}
}

internal sealed class GroupCollectionClientLayout
{
	internal static string IncreaseReference(RoyalStore reason)
	{
		return reason.UserName;
	}
}

internal sealed class GroupLoaderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, string previousGenerator)
	{
		reason.AlternateShell = previousGenerator;
	}
}

internal sealed class GroupSetClientLayout
{
	internal static string IncreaseReference(string reason, string previousGenerator, string childAddress)
	{
		// Every occurrence is replaced, ordinally. A null replacement deletes the matches, and an
		// empty search string throws ArgumentException.
		return reason.Replace(previousGenerator, childAddress);
	}
}

internal sealed class IconClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectKeys = previousGenerator;
	}
}

internal sealed class IconProviderClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.disablewallpaper;
	}
}

internal sealed class IconResolverClientLayout
{
	internal static string[] IncreaseReference(string reason, char[] previousGenerator)
	{
		// Empty items are kept. For example, "a,,b" split on ',' gives "a", "", "b".
		return reason.Split(previousGenerator);
	}
}

internal sealed class IconSettingsClientLayout
{
	internal static string IncreaseReference(string reason)
	{
		return reason.Trim();
	}
}

internal sealed class ImageInfoDeploymentOptions
{
	internal static int IncreaseReference(ICryptoTransform reason, byte[] previousGenerator, int childAddress, int container, byte[] parentFilter, int outputHandle)
	{
		// Returns the number of bytes written to the output buffer. For a decryptor this can be
		// fewer than the input length, because the last block is held back for
		// TransformFinalBlock.
		return reason.TransformBlock(previousGenerator, childAddress, container, parentFilter, outputHandle);
	}
}

internal sealed class LineDesignerClientLayout
{
	internal static CryptoStream IncreaseReference(Stream reason, ICryptoTransform previousGenerator, CryptoStreamMode childAddress)
	{
		return new CryptoStream(reason, previousGenerator, childAddress);
	}
}

internal sealed class LineSettingsDeploymentOptions
{
	internal static byte[] IncreaseReference(ICryptoTransform reason, byte[] previousGenerator, int childAddress, int container)
	{
		// Must be called once, after all TransformBlock calls, to flush the held-back block and
		// remove padding. Bad padding throws CryptographicException.
		return reason.TransformFinalBlock(previousGenerator, childAddress, container);
	}
}

internal sealed class LineSiteClientLayout
{
	internal static void IncreaseReference(RoyalConnection reason, string previousGenerator)
	{
		reason.URI = previousGenerator;
	}
}

internal sealed class MemoryClientLayout
{
	internal static RijndaelManaged IncreaseReference()
	{
		return new RijndaelManaged();
	}
}

internal sealed class MemoryContextClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.redirectclipboard;
	}
}

internal sealed class MemoryFactoryClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, string previousGenerator)
	{
		reason.MacAddress = previousGenerator;
	}
}

internal sealed class MemoryOptionsClientLayout
{
	internal static string IncreaseReference(RoyalConnection reason)
	{
		return reason.URI;
	}
}

internal sealed class MenuInvokerClientLayout
{
	internal static bool IncreaseReference(string reason, string previousGenerator)
	{
		// Static string.Equals is ordinal. Unlike the instance method, it allows null on either
		// side.
		return string.Equals(reason, previousGenerator);
	}
}

internal sealed class MenuItemFactoryDeploymentOptions
{
	internal static readonly byte[] reason;
}

internal sealed class MenuItemResolverDeploymentOptions
{
	internal static void IncreaseReference(Stream reason, long previousGenerator)
	{
		// Seeking past the end is allowed. Throws NotSupportedException on streams that cannot
		// seek.
		reason.Position = previousGenerator;
	}
}

internal sealed class MenuItemTypeClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.desktopheight;
	}
}

internal sealed class MenuServiceClientLayout
{
	internal static int IncreaseReference(string reason, string previousGenerator, StringComparison childAddress)
	{
		return reason.IndexOf(previousGenerator, childAddress);
	}
}

internal sealed class MenuSetClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.displayconnectionbar;
	}
}

internal sealed class MenuSettingsClientLayout
{
	internal static void IncreaseReference(EventHandler<RoyalEventArgs> reason, object previousGenerator, RoyalEventArgs childAddress)
	{
		// Throws NullReferenceException when no handler is subscribed. Callers must null-check the
		// delegate first.
		reason.Invoke(previousGenerator, childAddress);
	}
}

internal sealed class NetworkManagerDeploymentOptions
{
	internal static long IncreaseReference(Stream reason)
	{
		return reason.Position;
	}
}

internal sealed class NetworkQueueClientLayout
{
	internal static int IncreaseReference(RoyalSSHConnection reason)
	{
		return reason.Port;
	}
}

internal sealed class NetworkResolverDeploymentOptions
{
	internal static int IncreaseReference(string reason, char previousGenerator)
	{
		// The char overload compares ordinally and returns -1 when the character is absent.
		return reason.IndexOf(previousGenerator);
	}
}

internal sealed class NodeCollectionClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.keyboardhook;
	}
}

internal sealed class NodeScopeClientLayout
{
	internal static XmlElement IncreaseReference(XmlDocument reason)
	{
		// Null until a document has been loaded.
		return reason.DocumentElement;
	}
}

internal sealed class NodeTypeClientLayout
{
	internal static RoyalStore IncreaseReference(RoyalFolder reason)
	{
		return reason.Store;
	}
}

internal sealed class OptionsAttributeDeploymentOptions
{
	internal static string IncreaseReference(Assembly reason)
	{
		return reason.FullName;
	}
}

internal sealed class OptionsCollectionClientLayout
{
	internal static MemoryStream IncreaseReference(byte[] reason)
	{
		return new MemoryStream(reason);
	}
}

internal sealed class OptionsFactoryClientLayout
{
}

internal sealed class OptionsListClientLayout
{
	internal static void IncreaseReference(RoyalObject reason, int previousGenerator)
	{
		reason.CredentialMode = previousGenerator;
	}
}

internal sealed class OptionsSetClientLayout
{
	/// <summary>
	/// Returns a struct enumerator by value. Use it through the by-ref MoveNext and Current
	/// wrappers so one instance advances.
	/// </summary>
	internal static List<string>.Enumerator IncreaseReference(List<string> reason)
	{
		return reason.GetEnumerator();
	}
}

internal sealed class OptionsSiteClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.allowdesktopcomposition;
	}
}

internal sealed class OptionsTokenClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.allowfontsmoothing;
	}
}

internal sealed class OutlineClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.bitmapcachepersistenable;
	}
}

internal sealed class OutlineFactoryClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.ShowThemes;
	}
}

internal sealed class OutlineOptionsClientLayout
{
	internal static Version IncreaseReference(string reason)
	{
		// Needs two to four dot-separated numeric parts. "10" alone throws ArgumentException.
		return new Version(reason);
	}
}

internal sealed class PackageResolverClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.DesktopWidth = previousGenerator;
	}
}

internal sealed class PackageTableClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.drivestoredirect;
	}
}

internal sealed class PageConverterClientLayout
{
	internal static string IncreaseReference(string reason, object previousGenerator)
	{
		// Throws FormatException when the format refers to a placeholder index above {0}.
		return string.Format(reason, previousGenerator);
	}
}

internal sealed class PageDesignerClientLayout
{
	internal static void IncreaseReference(RoyalStore reason, RoyalDocument previousGenerator, bool childAddress)
	{
		reason.CloseDocument(previousGenerator, childAddress);
	}
}

internal sealed class PageFactoryClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.CursorBlinking = previousGenerator;
	}
}

internal sealed class PageHelperClientLayout
{
	internal static StringReader IncreaseReference(string reason)
	{
		return new StringReader(reason);
	}
}

internal sealed class PageInfoDeploymentOptions
{
	internal static readonly RoyalFolder reason;
}

internal sealed class PageInvokerClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.BitmapCaching;
	}
}

internal sealed class PaneCollectionClientLayout
{
	internal static RoyalBase IncreaseReference(RoyalConnection reason, bool previousGenerator)
	{
		return reason.ApplyDefaultSettings(previousGenerator);
	}
}

internal sealed class PaneEventArgsClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.redirectsmartcards;
	}
}

internal sealed class PaneListClientLayout
{
	internal static Type IncreaseReference(object reason)
	{
		return reason.GetType();
	}
}

internal sealed class PaneLoaderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.BitmapCaching = previousGenerator;
	}
}

internal sealed class PaneManagerClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.sessionbpp;
	}
}

internal sealed class PaneSerializerClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectDrives = previousGenerator;
	}
}

internal sealed class PaneServiceClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.cordlabel;
	}
}

internal sealed class PaneStackDeploymentOptions
{
	/// <summary>
	/// Throws SynchronizationLockException if the calling thread does not hold the lock taken
	/// through the Monitor.Enter wrapper.
	/// </summary>
	internal static void IncreaseReference(object reason)
	{
		Monitor.Exit(reason);
	}
}

internal sealed class PaneTableClientLayout
{
	internal static void IncreaseReference(RoyalSSHConnection reason, string previousGenerator)
	{
		reason.MacAddress = previousGenerator;
	}
}

internal sealed class PaneTokenClientLayout
{
	internal static char[] IncreaseReference(string reason)
	{
		return reason.ToCharArray();
	}

	internal static char[] ListSymbol(string reason)
	{
		return reason.ToCharArray();
	}
}

internal sealed class PartitionAttributeClientLayout
{
	internal static void IncreaseReference(RoyalDocument reason, string previousGenerator)
	{
		reason.Password = previousGenerator;
	}
}

internal sealed class PartitionContextClientLayout
{
	internal static string IncreaseReference(object reason)
	{
		return reason.ToString();
	}
}

internal sealed class PartitionDictionaryClientLayout
{
	internal static bool IncreaseReference(RoyalVNCConnection reason)
	{
		return reason.ViewOnly;
	}
}

internal sealed class PartitionEventArgsDeploymentOptions
{
	internal static Stream IncreaseReference(Assembly reason, string previousGenerator)
	{
		// Returns null rather than throwing when no resource has that name.
		return reason.GetManifestResourceStream(previousGenerator);
	}
}

internal sealed class PartitionHelperClientLayout
{
	internal static XmlDocument IncreaseReference()
	{
		return new XmlDocument();
	}
}

internal sealed class PartitionInfoClientLayout
{
	internal static void IncreaseReference(RoyalConnection reason, string previousGenerator)
	{
		reason.CustomField1 = previousGenerator;
	}
}

internal sealed class PartitionProviderClientLayout
{
	internal static string IncreaseReference(ref int reason)
	{
		return reason.ToString();
	}
}

internal sealed class PartitionTableClientLayout
{
	internal static void IncreaseReference(List<RoyalConnection> reason, RoyalConnection previousGenerator)
	{
		reason.Add(previousGenerator);
	}
}

internal sealed class PartitionTokenClientLayout
{
	/// <summary>
	/// Sets the static SkipPasswords flag. It stays set for every later mRemote import in the
	/// process until changed again.
	/// </summary>
	internal static void IncreaseReference(bool reason)
	{
		mRemoteImportManager.SkipPasswords = reason;
	}
}

internal sealed class PartitionTypeClientLayout
{
	internal static int IncreaseReference(StringBuilder reason)
	{
		return reason.Length;
	}
}

internal sealed class PathStreamClientLayout
{
	internal static DateTime IncreaseReference()
	{
		// Local time, so values differ by time zone and can repeat when daylight saving time ends.
		return DateTime.Now;
	}
}

internal sealed class PcitureClientLayout
{
	internal static string IncreaseReference(RoyalBase reason)
	{
		return reason.Description;
	}
}

internal sealed class PcitureConverterClientLayout
{
}

internal sealed class PcitureFactoryDeploymentOptions
{
	internal static object IncreaseReference()
	{
		return new object();
	}
}

internal sealed class PcitureProviderClientLayout
{
	internal static object IncreaseReference(IEnumerator reason)
	{
		// Undefined before the first MoveNext and after MoveNext returns false.
		return reason.Current;
	}
}

internal sealed class PcitureScopeClientLayout
{
	internal static void IncreaseReference(Stream reason)
	{
		// Closing also disposes the stream. Any reads afterwards throw ObjectDisposedException.
		reason.Close();
	}
}

internal sealed class PcitureSettingsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectAudioCapture = previousGenerator;
	}
}

internal sealed class PcitureStreamClientLayout
{
	internal static void IncreaseReference(RoyalVNCConnection reason, bool previousGenerator)
	{
		reason.ViewOnly = previousGenerator;
	}
}

internal sealed class PcitureTableClientLayout
{
	internal static StringBuilder IncreaseReference()
	{
		return new StringBuilder();
	}
}

internal sealed class PcitureTokenClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.DesktopHeight = previousGenerator;
	}
}

internal sealed class PluginCollectionClientLayout
{
	internal static bool IncreaseReference(string reason, ref int previousGenerator)
	{
		// The ref parameter receives the parsed value. On failure int.TryParse stores 0 in it,
		// overwriting whatever the caller had there.
		return int.TryParse(reason, out previousGenerator);
	}
}

internal sealed class PluginManagerClientLayout
{
	/// <summary>
	/// Taken by ref for the same struct-enumerator reason, so Current reads the caller's own
	/// enumerator and not a copy.
	/// </summary>
	internal static RDPConnectionInfoType IncreaseReference(ref List<RDPConnectionInfoType>.Enumerator reason)
	{
		return reason.Current;
	}
}

internal sealed class PluginScopeClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.RDPPort = previousGenerator;
	}
}

internal sealed class ProcessLoaderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectPrinters = previousGenerator;
	}
}

internal sealed class ProcessProviderClientLayout
{
	internal static void IncreaseReference(RDPConnectionInfoType reason, string previousGenerator)
	{
		reason.FileName = previousGenerator;
	}
}

internal sealed class ProcessServiceClientLayout
{
	internal static void IncreaseReference(RoyalBase reason, string previousGenerator)
	{
		reason.Name = previousGenerator;
	}
}

internal sealed class ProjectConverterDeploymentOptions
{
	internal static readonly Assembly reason;
}

internal sealed class ProjectTokenClientLayout
{
	internal static bool IncreaseReference(RoyalRDSConnection reason)
	{
		return reason.ShowDesktopBackground;
	}
}

internal sealed class QueueSiteClientLayout
{
	internal static string IncreaseReference(XmlElement reason, string previousGenerator)
	{
		return reason.GetAttribute(previousGenerator);
	}
}

internal sealed class QueueTokenClientLayout
{
	internal static bool IncreaseReference(Version reason, Version previousGenerator)
	{
		// Null on either side is ordered below any non-null Version, so a null right-hand side
		// makes any real version compare greater.
		return reason > previousGenerator;
	}
}

internal sealed class ReferenceAttributeClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.gatewayusagemethod;
	}
}

internal sealed class RegistryInfoClientLayout
{
	internal static void IncreaseReference(RoyalDocument reason)
	{
		reason.ApplyPassword();
	}
}

internal sealed class RegistryManagerClientLayout
{
	internal static string IncreaseReference(string reason)
	{
		// Drops only the last extension. For example, "a.b.rdp" gives "a.b".
		return Path.GetFileNameWithoutExtension(reason);
	}
}

internal sealed class RegistryStreamClientLayout
{
	internal static void IncreaseReference(RoyalVNCConnection reason, bool previousGenerator)
	{
		reason.Use8BitColors = previousGenerator;
	}
}

internal sealed class ResourceAttributeClientLayout
{
	internal static void IncreaseReference(RoyalEventArgs reason, string previousGenerator)
	{
		reason.Message = previousGenerator;
	}
}

internal sealed class ResourceDesignerClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.screenmodeid;
	}
}

internal sealed class ResourceLoaderClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, bool previousGenerator)
	{
		reason.RedirectClipboard = previousGenerator;
	}
}

internal sealed class SelectionConverterClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.password;
	}
}

internal sealed class SelectionDictionaryDeploymentOptions
{
	internal static void IncreaseReference(Array reason)
	{
		// Reverses the array in place and returns nothing, so the caller's array itself is
		// modified.
		Array.Reverse(reason);
	}
}

internal sealed class SelectionLoaderDeploymentOptions
{
	internal static Assembly IncreaseReference(byte[] reason)
	{
		// Loads the assembly from raw bytes with no file location, so the loaded assembly's
		// Location is empty.
		return Assembly.Load(reason);
	}
}

internal sealed class SelectionQueueClientLayout
{
	internal static string[] IncreaseReference(string reason, string[] previousGenerator, StringSplitOptions childAddress)
	{
		// With RemoveEmptyEntries, adjacent separators produce no empty items. For example, "a;;b"
		// split on ";" gives two items, not three.
		return reason.Split(previousGenerator, childAddress);
	}
}

internal sealed class ServerClientLayout
{
	internal static string IncreaseReference(RoyalSSHConnection reason)
	{
		return reason.MacAddress;
	}
}

internal sealed class ServerConverterClientLayout
{
	internal static int IncreaseReference(RoyalVNCConnection reason)
	{
		return reason.MouseCursorMode;
	}
}

internal sealed class ServerEditorClientLayout
{
	internal static bool IncreaseReference(XmlElement reason, string previousGenerator)
	{
		// Use this to tell an absent attribute from one that is present but empty, since
		// GetAttribute returns the same value for both.
		return reason.HasAttribute(previousGenerator);
	}
}

internal sealed class ServerInvokerDeploymentOptions
{
	internal static void IncreaseReference(AppDomain reason, ResolveEventHandler previousGenerator)
	{
		// Like AssemblyResolve, repeated calls stack duplicate ResourceResolve subscriptions on
		// the same AppDomain.
		reason.ResourceResolve += previousGenerator;
	}
}

internal sealed class ServerTreeClientLayout
{
	internal static void IncreaseReference(SymmetricAlgorithm reason, byte[] previousGenerator)
	{
		// The IV length must equal the algorithm's block size in bytes, for example 16 for
		// Rijndael with its default 128-bit block.
		reason.IV = previousGenerator;
	}
}

internal sealed class SolutionManagerDeploymentOptions
{
	internal static int IncreaseReference(ICryptoTransform reason)
	{
		return reason.OutputBlockSize;
	}
}

internal sealed class SolutionTreeClientLayout
{
	internal static bool IncreaseReference(string reason, string previousGenerator)
	{
		// String.Contains compares ordinally and is case-sensitive. An empty search string always
		// returns true.
		return reason.Contains(previousGenerator);
	}
}

internal sealed class StoreEventArgsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.ResizeMode = previousGenerator;
	}
}

internal sealed class StoreSettingsDeploymentOptions
{
	internal static int IncreaseReference(Stream reason)
	{
		// Returns -1 at end of stream, not a byte value, so callers must check for -1 before
		// casting to byte.
		return reason.ReadByte();
	}
}

internal sealed class StoreTypeDeploymentOptions
{
	internal static DESCryptoServiceProvider IncreaseReference()
	{
		return new DESCryptoServiceProvider();
	}
}

internal sealed class StreamEventArgsClientLayout
{
	internal static void IncreaseReference(RoyalBase reason, DateTime previousGenerator)
	{
		reason.Created = previousGenerator;
	}
}

internal sealed class StreamOptionsDeploymentOptions
{
	internal static int IncreaseReference(string reason)
	{
		return reason.Length;
	}
}

internal sealed class StreamQueueClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.alternateshell;
	}
}

internal sealed class StubListClientLayout
{
	internal static List<RoyalConnection> IncreaseReference()
	{
		return new List<RoyalConnection>();
	}
}

internal sealed class StubManagerClientLayout
{
	internal static void IncreaseReference(HashAlgorithm reason)
	{
		// Releases the hash algorithm. ComputeHash on the same instance afterwards throws
		// ObjectDisposedException.
		reason.Clear();
	}
}

internal sealed class StubTableClientLayout
{
	internal static string IncreaseReference(RoyalConnection reason)
	{
		return reason.CustomField1;
	}
}

internal sealed class SymbolQueueClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, int previousGenerator)
	{
		reason.AudioRedirectionMode = previousGenerator;
	}
}

internal sealed class SymbolResolverClientLayout
{
	internal static RDPConnectionInfoType IncreaseReference()
	{
		return new RDPConnectionInfoType();
	}
}

internal sealed class SymbolServiceClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.disablecursorsetting;
	}
}

internal sealed class TemplateContextClientLayout
{
	internal static StreamReader IncreaseReference(string reason)
	{
		// Opens the file for reading. Callers must close or dispose the reader to release the file
		// handle.
		return new StreamReader(reason);
	}
}

internal sealed class TemplateTokenClientLayout
{
	internal static byte[] IncreaseReference(Encoding reason, string previousGenerator)
	{
		return reason.GetBytes(previousGenerator);
	}
}

internal sealed class TextFileClientLayout
{
	internal static void IncreaseReference(TextReader reason)
	{
		// Closing the reader also closes the stream or file underneath it.
		reason.Close();
	}
}

internal sealed class TextFileLayoutClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.disablemenuanims;
	}
}

internal sealed class TextFileLoaderClientLayout
{
	internal static string IncreaseReference(string reason, object previousGenerator, object childAddress)
	{
		// Only {0} and {1} are available to the format string. A higher index throws
		// FormatException.
		return string.Format(reason, previousGenerator, childAddress);
	}
}

internal sealed class TextFileQueueClientLayout
{
	internal static int IncreaseReference(RoyalVNCConnection reason)
	{
		return reason.Port;
	}
}

internal sealed class TextFileSerializerDeploymentOptions
{
	internal static readonly object reason;
}

internal sealed class ToolbarCollectionClientLayout
{
	/// <summary>
	/// After this call, the object must not be used again.
	/// </summary>
	internal static void IncreaseReference(IDisposable reason)
	{
		reason.Dispose();
	}
}

internal sealed class ToolbarDictionaryDeploymentOptions
{
	internal static readonly object[] reason;
}

internal sealed class ToolboxAttributeClientLayout
{
	internal static Encoding IncreaseReference()
	{
		return Encoding.UTF8;
	}
}

internal sealed class ToolboxCollectionClientLayout
{
	internal static void IncreaseReference(PropertyInfo reason, object previousGenerator, object childAddress, object[] container)
	{
		// The last argument is the index for indexed properties. Pass null for ordinary
		// properties.
		reason.SetValue(previousGenerator, childAddress, container);
	}
}

internal sealed class ToolboxOptionsClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, string previousGenerator)
	{
		reason.GatewayHostName = previousGenerator;
	}
}

internal sealed class ToolboxQueueClientLayout
{
	internal static void IncreaseReference(RoyalObject reason, string previousGenerator)
	{
		reason.CredentialPassword = previousGenerator;
	}
}

internal sealed class ToolboxResolverDeploymentOptions
{
	internal static int IncreaseReference(ICryptoTransform reason)
	{
		return reason.InputBlockSize;
	}
}

internal sealed class ToolboxSetClientLayout
{
	internal static string IncreaseReference(string reason, string previousGenerator)
	{
		// Null parts are treated as empty, so two nulls give an empty string and never null.
		return string.Concat(reason, previousGenerator);
	}
}

internal sealed class TreeNodeLoaderClientLayout
{
	internal static void IncreaseReference(RoyalFolder reason, RoyalBase previousGenerator, Guid childAddress, bool container, bool parentFilter)
	{
		reason.AddChild(previousGenerator, childAddress, container, parentFilter);
	}
}

internal sealed class VectorAttributeClientLayout
{
	internal static void IncreaseReference(SymmetricAlgorithm reason)
	{
		// Releases the algorithm's resources. The instance must not be reused afterwards.
		reason.Clear();
	}
}

internal sealed class VectorClientLayout
{
	internal static RoyalDocument IncreaseReference(RoyalStore reason, bool previousGenerator, bool childAddress, bool container)
	{
		return new RoyalDocument(reason, previousGenerator, childAddress, container);
	}
}

internal sealed class VectorEventArgsClientLayout
{
	internal static int IncreaseReference(Stream reason, byte[] previousGenerator, int childAddress, int container)
	{
		// Can return fewer bytes than requested, and 0 at end of stream. Callers that need a full
		// buffer must loop.
		return reason.Read(previousGenerator, childAddress, container);
	}
}

internal sealed class VectorServiceClientLayout
{
	internal static RoyalLogStoreBase IncreaseReference()
	{
		return RoyalLogStoreBase.Instance;
	}
}

internal sealed class ViewEditorClientLayout
{
	internal static string IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.domain;
	}
}

internal sealed class ViewManagerClientLayout
{
	internal static int IncreaseReference(RDPConnectionInfoType reason)
	{
		return reason.connecttoconsole;
	}
}

internal sealed class ViewScopeClientLayout
{
	internal static string IncreaseReference(RoyalBase reason)
	{
		return reason.Name;
	}
}

internal sealed class ViewTableDeploymentOptions
{
	internal static readonly RoyalConnection reason;
}

internal sealed class WindowHelperClientLayout
{
	/// <summary>
	/// By ref so Current reads the caller's List&lt;string&gt;.Enumerator itself. A copied struct
	/// would not reflect the caller's MoveNext calls.
	/// </summary>
	internal static string IncreaseReference(ref List<string>.Enumerator reason)
	{
		return reason.Current;
	}
}

internal sealed class WindowResolverDeploymentOptions
{
	internal static void IncreaseReference(MemoryStream reason, int previousGenerator)
	{
		// Throws ArgumentOutOfRangeException if the value is smaller than the stream's current
		// Length.
		reason.Capacity = previousGenerator;
	}
}

internal sealed class WindowSerializerClientLayout
{
	internal static void IncreaseReference(RoyalSSHConnection reason, int previousGenerator)
	{
		reason.Port = previousGenerator;
	}
}

internal sealed class WindowSetClientLayout
{
	internal static byte[] IncreaseReference(string reason)
	{
		// Throws FormatException when the input is not valid Base64, for example a length that is
		// not a multiple of 4 after whitespace is ignored.
		return Convert.FromBase64String(reason);
	}
}

internal sealed class WindowTokenClientLayout
{
	internal static bool IncreaseReference(Version reason, Version previousGenerator)
	{
		// Returns true when both are null, since the operator treats two nulls as equal.
		return reason >= previousGenerator;
	}
}

internal sealed class XmlFileConverterClientLayout
{
	internal static void IncreaseReference(RoyalRDSConnection reason, string previousGenerator)
	{
		reason.ShellWorkingDirectory = previousGenerator;
	}
}

internal sealed class XmlFileInvokerClientLayout
{
	/// <summary>
	/// By ref because the enumerator is a struct. MoveNext has to advance the caller's instance, or
	/// iteration never moves forward.
	/// </summary>
	internal static bool IncreaseReference(ref List<string>.Enumerator reason)
	{
		return reason.MoveNext();
	}
}

internal sealed class XmlFileLoaderClientLayout
{
	internal static bool IncreaseReference(IEnumerator reason)
	{
		// Returns false once the sequence is exhausted. Changing the list underneath makes it
		// throw InvalidOperationException.
		return reason.MoveNext();
	}
}

internal sealed class XmlFileManagerClientLayout
{
	internal static void IncreaseReference(RoyalObject reason, bool previousGenerator)
	{
		reason.CredentialFromParent = previousGenerator;
	}
}

/// <summary>
/// Attaches readable context lines to an exception through Exception.Data under one fixed key. The
/// fixed-arity overloads only pack their arguments, in order, into an array for the array overload.
/// </summary>
internal static class ComponentTypeClientLayout
{
	/// <summary>
	/// Both AddState and GetState must use this same key. Renaming it orphans state already
	/// attached to live exceptions.
	/// </summary>
	private const string StateKey = "DradaVik.Importers.LocalState";

	internal static void AddState(Exception exception)
	{
		// Records an empty line, which marks that this point was reached without any values.
		AddState(exception, new object[0]);
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4, object value5, object value6, object value7)
	{
		AddState(exception, new object[] { value1, value2, value3, value4, value5, value6, value7 });
	}

	internal static void AddState(Exception exception, object value1)
	{
		AddState(exception, new object[] { value1 });
	}

	internal static void AddState(Exception exception, object value1, object value2)
	{
		AddState(exception, new object[] { value1, value2 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8, object value9)
	{
		AddState(exception, new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3)
	{
		AddState(exception, new object[] { value1, value2, value3 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4)
	{
		AddState(exception, new object[] { value1, value2, value3, value4 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4, object value5)
	{
		AddState(exception, new object[] { value1, value2, value3, value4, value5 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4, object value5, object value6)
	{
		AddState(exception, new object[] { value1, value2, value3, value4, value5, value6 });
	}

	internal static void AddState(Exception exception, object value1, object value2, object value3, object value4, object value5, object value6, object value7, object value8)
	{
		AddState(exception, new object[] { value1, value2, value3, value4, value5, value6, value7, value8 });
	}

	/// <summary>
	/// Returns the live stored list when one exists, so adding to the result changes the
	/// exception's recorded state. When there is no exception, no entry, or an entry of another
	/// type, it returns a new empty list that is not stored.
	/// </summary>
	internal static IList<string> GetState(Exception exception)
	{
		List<string> state = exception == null ? null : exception.Data[StateKey] as List<string>;
		return state ?? new List<string>();
	}

	/// <summary>
	/// Appends one line to the list stored under StateKey in the exception's Data, creating and
	/// storing the list on first use. The arguments are rendered in order and joined with ", ". For
	/// example, values { 3, null, "a" } add the line "3, null, a".
	/// </summary>
	internal static void AddState(Exception exception, object[] values)
	{
		// Everything is inside a catch-all, so recording state never throws over the exception
		// being reported. A value whose ToString throws, or a Data dictionary that rejects the
		// write, makes this call a silent no-op.
		try
		{
			// A null exception records nothing rather than failing.
			if (exception == null)
			{
				return;
			}
			// If the key holds something other than a List<string>, the "as" cast yields null and
			// the entry is replaced by a fresh list, dropping the old value.
			List<string> state = exception.Data[StateKey] as List<string>;
			if (state == null)
			{
				state = new List<string>();
				exception.Data[StateKey] = state;
			}
			// A null or empty values array still appends one entry, an empty line, so each call
			// adds exactly one line.
			string[] texts = new string[values == null ? 0 : values.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				// Null items are written as the text "null" so the position of each argument stays
				// visible in the joined line.
				texts[i] = values[i] == null ? "null" : values[i].ToString();
			}
			state.Add(string.Join(", ", texts));
		}
		catch
		{
		}
	}
}
