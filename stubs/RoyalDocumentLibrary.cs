// Stand-in for the host application's library (RoyalDocumentLibrary), which is not available.
// Written from the importers' calls only: a store that creates documents and objects by type name,
// folders that hold their children, objects whose properties live in a property bag, and a log store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RoyalDocumentLibrary.Utils;

namespace RoyalDocumentLibrary
{
	public enum ObjectScopes { All }

	public class RoyalBase
	{
		private readonly PropertyBag properties = new PropertyBag();
		private RoyalStore store;
		private RoyalDocument document;

		public RoyalBase() { }
		public RoyalBase(RoyalStore store) { this.store = store; }
		public RoyalBase(RoyalDocument document) { this.document = document; store = document.Store; }

		public RoyalFolder Parent { get; internal set; }
		public RoyalStore Store { get => store ?? Parent?.Store; internal set => store = value; }
		public RoyalDocument Document { get => this as RoyalDocument ?? Parent?.Document ?? document; internal set => document = value; }
		public Guid ID { get; set; } = Guid.NewGuid();

		public string Name { get => Get<string>(); set => Set(value); }
		public string Description { get => Get<string>(); set => Set(value); }
		public DateTime Created { get => Get<DateTime>(); set => Set(value); }
		public DateTime Modified { get => Get<DateTime>(); set => Set(value); }
		public string CreatedBy { get => Get<string>(); set => Set(value); }
		public string ModifiedBy { get => Get<string>(); set => Set(value); }

		public object GetProperty(string name) => properties.TryGetValue(name, out var value) ? value : null;
		internal void SetProperty(string name, object value) => properties[name] = value;

		protected T Get<T>(T defaultValue = default, [CallerMemberName] string name = null) => properties.Get(name, defaultValue);
		protected void Set(object value, [CallerMemberName] string name = null) => properties[name] = value;
	}

	public class RoyalObject : RoyalBase
	{
		public RoyalObject() { }
		public RoyalObject(RoyalStore store) : base(store) { }
		public RoyalObject(RoyalDocument document) : base(document) { }

		public bool CredentialFromParent { get => Get<bool>(); set => Set(value); }
		public bool CredentialAutologon { get => Get<bool>(); set => Set(value); }
		public int CredentialMode { get => Get<int>(); set => Set(value); }
		public string CredentialUsername { get => Get<string>(); set => Set(value); }
		public string CredentialPassword { get => Get<string>(); set => Set(value); }
		public string CredentialName { get => Get<string>(); set => Set(value); }
		public Guid CredentialId { get => Get<Guid>(); set => Set(value); }
	}

	public class RoyalFolder : RoyalObject
	{
		private readonly List<RoyalBase> children = new List<RoyalBase>();

		public RoyalFolder() { }
		public RoyalFolder(RoyalStore store) : base(store) { }

		public bool IsContainer => true;
		public bool CanAddChildren => true;
		public bool IsExpanded { get => Get(true); set => Set(value); }

		public virtual void AddChild(RoyalBase obj, Guid id, bool suppressEvents, bool suppressUndo)
		{
			obj.Parent?.children.Remove(obj);
			obj.Parent = this;
			children.Add(obj);
		}

		public IEnumerable<RoyalBase> GetChildren(bool createGroupObjects, ObjectScopes scope) => children.ToList();

		public RoyalBase GetObjectByID(Guid id, ObjectScopes scope)
		{
			foreach (var child in children)
			{
				var found = child.ID == id ? child : (child as RoyalFolder)?.GetObjectByID(id, scope);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class RoyalDocument : RoyalFolder
	{
		public RoyalDocument(RoyalStore store, bool isNew, bool readOnly, bool suppressEvents) : base(store)
		{
			store.Documents.Add(this);
		}

		public string FileName { get; set; }
		public string Password { get; set; }
		public bool IsEncrypted { get; private set; }

		public void ApplyPassword() { IsEncrypted = !string.IsNullOrEmpty(Password); }

		public RoyalBase CreateObject(string typeName, bool applyDefaults = false)
		{
			var obj = Store.CreateObjectOfType(typeName, applyDefaults);
			obj.Document = this;
			return obj;
		}
	}

	public class RoyalStore
	{
		public List<RoyalDocument> Documents { get; } = new List<RoyalDocument>();
		public string UserName => Environment.UserName;

		public RoyalBase CreateObjectOfType(string typeName, bool applyDefaults = false)
		{
			var obj = (RoyalBase)Activator.CreateInstance(typeof(RoyalBase).Assembly.GetType("RoyalDocumentLibrary." + typeName, true));
			obj.Store = this;
			return obj;
		}

		public RoyalDocument CreateDocumentFromFile2(bool basicAuthenticationInNLA, bool useAdminSession, bool storeProfilePropertiesLocally) => new RoyalDocument(this, true, false, false);

		public void CloseDocument(RoyalDocument document, bool save) { Documents.Remove(document); }

		public void RemoveFile(RoyalDocument document, bool suppressStoreEvents) { Documents.Remove(document); }

		public void MoveObjects(RoyalBase[] objects, RoyalFolder target, Guid before, Guid after)
		{
			foreach (var obj in objects)
			{
				target.AddChild(obj, Guid.Empty, false, false);
			}
		}
	}

	public class RoyalConnection : RoyalObject
	{
		public RoyalConnection() { }
		public RoyalConnection(RoyalStore store) : base(store) { }
		public RoyalConnection(RoyalDocument document) : base(document) { }

		public string URI { get => Get<string>(); set => Set(value); }
		public string CustomField1 { get => Get<string>(); set => Set(value); }

		public RoyalBase ApplyDefaultSettings(bool includeCredentials) => this;
	}

	public class RoyalRDSConnection : RoyalConnection
	{
		public RoyalRDSConnection() { }
		public RoyalRDSConnection(RoyalStore store) : base(store) { }
		public RoyalRDSConnection(RoyalDocument document) : base(document) { }

		public int RDPPort { get => Get(3389); set => Set(value); }
		public bool ConnectToAdministerOrConsole { get => Get<bool>(); set => Set(value); }
		public bool ConsoleSession { get => Get<bool>(); set => Set(value); }
		public string MacAddress { get => Get<string>(); set => Set(value); }
		public int AuthenticationLevel { get => Get<int>(); set => Set(value); }
		public bool NetworkLevelAuthentication { get => Get<bool>(); set => Set(value); }
		public bool PromptForCredentials { get => Get<bool>(); set => Set(value); }
		public int ColorDepth { get => Get<int>(); set => Set(value); }
		public int ResizeMode { get => Get<int>(); set => Set(value); }
		public int DesktopWidth { get => Get<int>(); set => Set(value); }
		public int DesktopHeight { get => Get<int>(); set => Set(value); }
		public bool SmartSizing { get => Get<bool>(); set => Set(value); }
		public bool SmartReconnect { get => Get<bool>(); set => Set(value); }
		public bool BitmapCaching { get => Get<bool>(); set => Set(value); }
		public bool Compression { get => Get<bool>(); set => Set(value); }
		public bool DisplayConnectionBar { get => Get<bool>(); set => Set(value); }
		public bool ShowDesktopBackground { get => Get<bool>(); set => Set(value); }
		public bool ShowThemes { get => Get<bool>(); set => Set(value); }
		public bool ShowMenuAnimations { get => Get<bool>(); set => Set(value); }
		public bool ShowWindowContentsWhileDragging { get => Get<bool>(); set => Set(value); }
		public bool CursorBlinking { get => Get<bool>(); set => Set(value); }
		public bool FontSmoothing { get => Get<bool>(); set => Set(value); }
		public bool DesktopComposition { get => Get<bool>(); set => Set(value); }
		public bool RedirectKeys { get => Get<bool>(); set => Set(value); }
		public bool RedirectClipboard { get => Get<bool>(); set => Set(value); }
		public bool RedirectDrives { get => Get<bool>(); set => Set(value); }
		public string DrivesToRedirect { get => Get<string>(); set => Set(value); }
		public bool RedirectPrinters { get => Get<bool>(); set => Set(value); }
		public bool RedirectPorts { get => Get<bool>(); set => Set(value); }
		public bool RedirectSmartCards { get => Get<bool>(); set => Set(value); }
		public bool RedirectDevices { get => Get<bool>(); set => Set(value); }
		public bool RedirectDirectX { get => Get<bool>(); set => Set(value); }
		public bool RedirectAudioCapture { get => Get<bool>(); set => Set(value); }
		public bool AudioCaptureRedirection { get => Get<bool>(); set => Set(value); }
		public int AudioRedirectionMode { get => Get<int>(); set => Set(value); }
		public string AlternateShell { get => Get<string>(); set => Set(value); }
		public string ShellWorkingDirectory { get => Get<string>(); set => Set(value); }
		public string StartProgram { get => Get<string>(); set => Set(value); }
		public string WorkingDirectory { get => Get<string>(); set => Set(value); }
		public string LoadBalanceInfo { get => Get<string>(); set => Set(value); }
		public string PreConnectionBlob { get => Get<string>(); set => Set(value); }
		public bool UseRedirectionServerName { get => Get<bool>(); set => Set(value); }
		public bool EnableSuperPan { get => Get<bool>(); set => Set(value); }
		public int GatewayUsageMethod { get => Get<int>(); set => Set(value); }
		public string GatewayHostName { get => Get<string>(); set => Set(value); }
		public int GatewayCredentialsSource { get => Get<int>(); set => Set(value); }
		public int GatewayCredentialsMode { get => Get<int>(); set => Set(value); }
		public string GatewayProfile { get => Get<string>(); set => Set(value); }
		public string GatewayUserName { get => Get<string>(); set => Set(value); }
		public string GatewayPassword { get => Get<string>(); set => Set(value); }
	}

	public class RoyalVNCConnection : RoyalConnection
	{
		public int Port { get => Get(5900); set => Set(value); }
		public string MacAddress { get => Get<string>(); set => Set(value); }
		public bool Use8BitColors { get => Get<bool>(); set => Set(value); }
		public bool ViewOnly { get => Get<bool>(); set => Set(value); }
		public int MouseCursorMode { get => Get<int>(); set => Set(value); }
	}

	public class RoyalSSHConnection : RoyalConnection
	{
		public RoyalSSHConnection() { }
		public RoyalSSHConnection(RoyalDocument document) : base(document) { }

		public int Port { get => Get(22); set => Set(value); }
		public string MacAddress { get => Get<string>(); set => Set(value); }
		public string TerminalConnectionType { get => Get("SSH"); set => Set(value); }

		public void SetConnectionType(string typeId, string typeName) { TerminalConnectionType = typeName; }
	}

	public class RoyalWebConnection : RoyalConnection
	{
		public RoyalWebConnection() { }
		public RoyalWebConnection(RoyalDocument document) : base(document) { }

		public string ImageName { get => Get<string>(); set => Set(value); }
		public bool UseExternalBrowser { get => Get<bool>(); set => Set(value); }
		public bool SubmitAutomatically { get => Get<bool>(); set => Set(value); }
		public bool AutoFillEnabled { get => Get<bool>(); set => Set(value); }
		public RoyalPasswords.BrowserExtensions.AutoFillElement[] AutoFillElements { get => Get<RoyalPasswords.BrowserExtensions.AutoFillElement[]>(); set => Set(value); }
	}

	public class RoyalCredential : RoyalBase
	{
		public string UserName { get => Get<string>(); set => Set(value); }
		public string Password { get => Get<string>(); set => Set(value); }
	}

	// Types the importers only name (typeof, casts, CSV object types).
	public class RoyalCredentialFolder : RoyalFolder { }
	public class RoyalConnectionFolder : RoyalFolder { }
	public class RoyalReportFolder : RoyalFolder { }
	public class RoyalObjectGroup : RoyalObject { }
	public class RoyalCSVDocumentEditor : RoyalObject { }
	public class RoyalReportEditor : RoyalObject { }
	public class RoyalChartEditor : RoyalObject { }
	public class RoyalSSHKeyManager : RoyalObject { }
	public class RoyalPasswordHistoryManager : RoyalObject { }
	public class RoyalWebSite : RoyalObject { }
	public class RoyalPortScan : RoyalObject { }
	public class RoyalCommandTask : RoyalObject { }
	public class RoyalKeySequenceTask : RoyalObject { }
	public class RoyalTerminalConnection : RoyalConnection { }
	public class RoyalTeamViewerConnection : RoyalConnection { }
	public class RoyalExternalApplicationConnection : RoyalConnection { }
	public class RoyalFileTransferConnection : RoyalConnection { }
	public class RoyalWindowsServicesConnection : RoyalConnection { }
	public class RoyalWindowsProcessesConnection : RoyalConnection { }
	public class RoyalWindowsEventsConnection : RoyalConnection { }
	public class RoyalPerformanceConnection : RoyalConnection { }
	public class RoyalVMwareConnection : RoyalConnection { }
	public class RoyalHyperVConnection : RoyalConnection { }
	public class RoyalAppConnection : RoyalConnection { }
	public class RoyalTerminalServicesConnection : RoyalConnection { }

	public class RoyalEventArgs : EventArgs
	{
		public RoyalEventArgs(object data) { }

		public string Message { get; set; }
		public string Result { get; set; }
	}

	public class RoyalLogEntry
	{
		public enum Severities { Debug, Info, Warning, Error }

		public string Message { get; set; }
		public Severities Severity { get; set; }
		public string Action { get; set; }
		public string Details { get; set; }
		public Exception Exception { get; set; }
	}

	public class RoyalLogStoreBase
	{
		public static RoyalLogStoreBase Instance { get; } = new RoyalLogStoreBase();

		public List<RoyalLogEntry> Entries { get; } = new List<RoyalLogEntry>();

		public void AddEntry(string message, RoyalLogEntry.Severities severity, string action, string details, Exception exception)
		{
			Entries.Add(new RoyalLogEntry { Message = message, Severity = severity, Action = action, Details = details, Exception = exception });
		}
	}
}

namespace RoyalDocumentLibrary.Extensions
{
	public static class RoyalBaseExtensions
	{
		// Sets a property by its name, as the CSV mappings name them.
		public static void SetProperty(this RoyalBase obj, string name, object value) => obj.SetProperty(name, value);
	}
}

namespace RoyalDocumentLibrary.Utils
{
	// The values of an object's properties, by property name.
	public class PropertyBag : Dictionary<string, object>
	{
		public T Get<T>(string name, T defaultValue)
		{
			if (!TryGetValue(name, out var value) || value == null)
			{
				return defaultValue;
			}
			return value is T typed ? typed : (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
