/*
 * Converts an XML remote desktop group file, whose root element must be RDCMan, into Royal
 * document objects in two phases. First the XML is read into an in-memory tree of RDGFile,
 * RDGGroup and RDGServer objects, where each group and server keeps a Parent link. Then that tree
 * is walked to create a Credentials folder, one RoyalFolder per group and one RoyalRDSConnection
 * per server. Each settings block either carries its own values or is marked Inherit, and the Get*
 * helpers resolve inherited blocks by climbing Parent links up to the file properties. The two
 * static counters are shared state: only the RoyalStore overload resets them, and the import steps
 * add to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using RoyalDocumentLibrary;

namespace DradaVik.Importers.RDG
{
	public static class RDGImport
	{
		/// <summary>
		/// Shared across calls. This counts groups turned into folders, nested ones included and
		/// the Credentials folder not; the next line counts servers turned into connections.
		/// Calling the RoyalFolder overload directly adds to the previous totals, because only the
		/// RoyalStore overload resets them.
		/// </summary>
		public static int ImportedFolderCount { get; private set; } = 0;
		public static int ImportedConnectionCount { get; private set; } = 0;

		/// <summary>
		/// Creates a new document in the store, fills it from the file and returns it. If any step
		/// fails, the half-built document is removed from the store and the original exception
		/// propagates.
		/// </summary>
		public static RoyalDocument ImportRDGFile(RoyalStore store, string fileName)
		{
			// Reset here rather than in the folder overload, so the counts cover just this
			// document.
			ImportedFolderCount = 0;
			ImportedConnectionCount = 0;

			RoyalDocument resultDocument = null;

			const bool basicAuthenticationInNLA = false;
			const bool useAdminSession = false;
			const bool storeProfilePropertiesLocally = false;

			try
			{
				resultDocument = store.CreateDocumentFromFile2(basicAuthenticationInNLA, useAdminSession, storeProfilePropertiesLocally);
				// An empty name lets the folder overload copy the file's own name and comment onto
				// the document.
				resultDocument.Name = string.Empty;
				resultDocument.FileName = fileName;
				ImportRDGFile(resultDocument, fileName);
			}
			catch (Exception)
			{
				// Cleanup errors are swallowed so they cannot replace the import failure that is
				// rethrown below.
				try
				{
					if (resultDocument != null)
					{
						const bool suppressStoreEvents = false;

						store.RemoveFile(resultDocument, suppressStoreEvents);
					}
				}
				catch (Exception)
				{
					// ignore
				}

				// A bare throw keeps the original stack trace.
				throw;
			}

			return resultDocument;
		}

		/// <summary>
		/// Parses the whole file into the RDG object tree before creating anything. It then imports
		/// credentials, top-level groups (recursively) and top-level servers into the target
		/// folder. A parse or format error therefore stops before any object is added to the
		/// target.
		/// </summary>
		public static void ImportRDGFile(RoyalFolder targetfolder, string fileName)
		{
			// get xml file
			XmlDocument rdgFileAsXML = new XmlDocument();
			// With no resolver, external resources that the file references, such as DTDs, are not
			// fetched.
			rdgFileAsXML.XmlResolver = null;
			rdgFileAsXML.Load(fileName);

			XmlNode xmlRootNode = rdgFileAsXML.DocumentElement;

			// The root element name is the only format check; any other root raises
			// InvalidDataException.
			if (xmlRootNode.Name != "RDCMan")
			{
				throw new InvalidDataException("file is not a rdg file");
			}

			XmlNode fileNode = xmlRootNode.SelectSingleNode("file");

			RDGFile rdgfile = new RDGFile();

			rdgfile.Properties = ReadPropertiesFromNode(fileNode);

			// a document takes the name and description of the rdg file
			if (targetfolder is RoyalDocument)
			{
				// Only a document whose name is still empty takes the file's name and comment, so
				// an explicitly named document keeps its name and plain folders never change.
				if (string.IsNullOrEmpty(targetfolder.Name))
				{
					targetfolder.Name = rdgfile.Properties.Name;
					targetfolder.Description = rdgfile.Properties.Comment;
				}
			}

			rdgfile.Credentials = ReadCredentialsFromNode(fileNode);
			// A null parent marks these as top-level; the inheritance helpers stop at a null
			// parent and fall back to the file properties.
			rdgfile.Groups = ReadGroupsFromNode(fileNode, null);
			rdgfile.Servers = ReadConnectionsFromNode(fileNode, null);

			// Credentials are created before any connection that may refer to one of them by
			// profile name.
			ImportCredentials(rdgfile, targetfolder);

			foreach (RDGGroup group in rdgfile.Groups)
			{
				ImportGroup(rdgfile, group, targetfolder);
			}
			foreach (RDGServer server in rdgfile.Servers)
			{
				ImportServer(rdgfile, server, targetfolder);
			}
		}

		/// <summary>
		/// Puts each file-level credential profile into a child folder named Credentials, reusing
		/// one that already exists so repeated imports into the same folder share it. Returns
		/// without creating the folder when the file has no profiles.
		/// </summary>
		private static void ImportCredentials(RDGFile rdgfile, RoyalFolder parentFolder)
		{
			if (rdgfile == null || rdgfile.Credentials == null || rdgfile.Credentials.Count <= 0)
			{
				return;
			}

			// If the first child named Credentials is not a RoyalFolder, the as-cast yields null
			// and a new folder is created beside it.
			RoyalFolder folder = parentFolder.GetChildren(false, ObjectScopes.All).FirstOrDefault(x => x.Name == "Credentials") as RoyalFolder;

			if (folder == null)
			{
				folder = (RoyalFolder)parentFolder.Document.CreateObject("RoyalFolder");
				parentFolder.AddChild(folder, Guid.Empty, false, false);
				folder.Name = "Credentials";
			}

			foreach (RDGLogonCredentials rdgCredential in rdgfile.Credentials)
			{
				RoyalCredential credential = (RoyalCredential)parentFolder.Document.CreateObject("RoyalCredential");
				folder.AddChild(credential, Guid.Empty, false, false);
				// The profile name wins and a blank profile name falls back to the user name. No
				// password is set, since ReadCredentialsFromNode never reads one.
				credential.Name = string.IsNullOrWhiteSpace(rdgCredential.ProfileName)
					? rdgCredential.UserName
					: rdgCredential.ProfileName;

				string userName = rdgCredential.UserName;
				// Example: domain CORP and user admin give CORP\admin; an empty domain leaves the
				// bare user name.
				if (!string.IsNullOrEmpty(rdgCredential.Domain))
				{
					userName = rdgCredential.Domain + "\\" + rdgCredential.UserName;
				}
				credential.UserName = userName;
			}
		}

		/// <summary>
		/// Depth-first: this group's folder is added first, so its subgroups and servers become its
		/// children. The counter rises once per group, after its whole subtree.
		/// </summary>
		private static void ImportGroup(RDGFile rdgfile, RDGGroup group, RoyalFolder parentFolder)
		{
			RoyalFolder fld = (RoyalFolder)parentFolder.Document.CreateObject("RoyalFolder");
			fld.Name = group.Properties.Name;
			fld.Description = group.Properties.Comment;
			parentFolder.AddChild(fld, Guid.Empty, false, false);

			foreach (RDGGroup childGroup in group.Groups)
			{
				ImportGroup(rdgfile, childGroup, fld);
			}

			foreach (RDGServer childServer in group.Servers)
			{
				ImportServer(rdgfile, childServer, fld);
			}

			ImportedFolderCount = ImportedFolderCount + 1;
		}

		/// <summary>
		/// Builds one RDS connection from a server. Each of the six settings blocks comes from the
		/// server itself or, when it is marked Inherit, from the nearest ancestor group or the file
		/// that defines it.
		/// </summary>
		private static void ImportServer(RDGFile rdgfile, RDGServer server, RoyalFolder parentFolder)
		{
			RoyalRDSConnection rdsConnection = (RoyalRDSConnection)parentFolder.Document.CreateObject("RoyalRDSConnection", false);
			parentFolder.AddChild(rdsConnection, Guid.Empty, false, false);

			// The host goes into URI, and the display name falls back to the host when it is
			// empty.
			rdsConnection.Name = server.DisplayName;
			rdsConnection.URI = server.Name;
			if (string.IsNullOrEmpty(rdsConnection.Name))
			{
				rdsConnection.Name = rdsConnection.URI;
			}
			rdsConnection.Description = server.Comment;
			// Defaults are no parent credential, autologon on and mode 2; below, mode 4 replaces 2
			// only for file-scoped profiles.
			rdsConnection.CredentialFromParent = false;
			rdsConnection.CredentialAutologon = true;
			rdsConnection.CredentialMode = 2;

			RDGLogonCredentials logonCredentials;
			if (!server.LogonCredentials.Inherit)
			{
				logonCredentials = server.LogonCredentials;
			}
			else
			{
				logonCredentials = GetLogonCredentials(rdgfile, server.Parent);
			}

			// A Scope of File, in any case, makes the connection refer to a profile by name. That
			// name matches the credential ImportCredentials created from a profile with the same
			// ProfileName. Any other scope copies the user name, domain and password inline.
			if (!string.IsNullOrWhiteSpace(logonCredentials.Scope)
				&& string.Equals(logonCredentials.Scope, "File", StringComparison.OrdinalIgnoreCase))
			{
				rdsConnection.CredentialMode = 4;
				rdsConnection.CredentialName = logonCredentials.ProfileName;
			}
			else
			{
				rdsConnection.CredentialUsername = logonCredentials.UserName;
				if (!string.IsNullOrEmpty(logonCredentials.Domain))
				{
					rdsConnection.CredentialUsername = logonCredentials.Domain + "\\" + logonCredentials.UserName;
				}
				rdsConnection.CredentialPassword = logonCredentials.Password;
			}

			// The same own-or-inherited choice is repeated for each settings block below.
			var displaySettings = server.ConnectionSettings.Inherit
				? GetConnectionSettings(rdgfile, server.Parent)
				: server.ConnectionSettings;

			rdsConnection.ConnectToAdministerOrConsole = displaySettings.ConnectToConsole;
			// A port of 0, which is what a missing or unparsable port yields, becomes 3389, the
			// standard RDP port.
			rdsConnection.RDPPort = displaySettings.Port > 0 ? displaySettings.Port : 3389;
			// The working directory is only taken together with a start program.
			if (!string.IsNullOrEmpty(displaySettings.StartProgram))
			{
				rdsConnection.StartProgram = displaySettings.StartProgram;
				rdsConnection.WorkingDirectory = displaySettings.WorkingDir;
			}

			var gatewaySettings = server.GatewaySettings.Inherit
				? GetGatewaySettings(rdgfile, server.Parent)
				: server.GatewaySettings;

			// Gateway usage stays 0 unless the gateway is enabled; enabled gives 2 with local
			// bypass and 1 without.
			rdsConnection.GatewayUsageMethod = 0;
			if (gatewaySettings.Enabled)
			{
				rdsConnection.GatewayUsageMethod = gatewaySettings.LocalBypass ? 2 : 1;
				rdsConnection.GatewayHostName = gatewaySettings.HostName;

				// Credential sharing takes precedence over the logon method.
				if (gatewaySettings.CredSharing)
				{
					rdsConnection.GatewayCredentialsMode = 1;
				}
				else
				{
					int gatewayLogonMethod = 0;
					// LogonMethod is compared as text. "0" gives mode 2 and copies the gateway
					// user and password, "1" gives mode 3, and anything else, null included, gives
					// 0.
					if (gatewaySettings.LogonMethod == gatewayLogonMethod.ToString())
					{
						rdsConnection.GatewayCredentialsMode = 2;
						rdsConnection.GatewayUserName = gatewaySettings.UserName;
						if (!string.IsNullOrEmpty(gatewaySettings.Domain))
						{
							rdsConnection.GatewayUserName = gatewaySettings.Domain + "\\" + gatewaySettings.UserName;
						}
						rdsConnection.GatewayPassword = gatewaySettings.Password;
					}
					else
					{
						gatewayLogonMethod = 1;
						if (gatewaySettings.LogonMethod == gatewayLogonMethod.ToString())
						{
							rdsConnection.GatewayCredentialsMode = 3;
						}
						else
						{
							rdsConnection.GatewayCredentialsMode = 0;
						}
					}
				}
			}

			var remoteDesktopSettings = server.RemoteDesktop.Inherit
				? GetRemoteDesktop(rdgfile, server.Parent)
				: server.RemoteDesktop;

			rdsConnection.ColorDepth = remoteDesktopSettings.ColorDepth;
			rdsConnection.ResizeMode = remoteDesktopSettings.FullScreen ? 1 : 0;
			if (!string.IsNullOrEmpty(remoteDesktopSettings.Size))
			{
				// Example: "1024 x 768" splits on x into "1024 " and " 768", which are trimmed and
				// parsed to width 1024 and height 768. A size without an x leaves both dimensions
				// as they were, and non-numeric parts make int.Parse throw.
				if (remoteDesktopSettings.Size.Contains("x"))
				{
					rdsConnection.DesktopWidth = int.Parse(remoteDesktopSettings.Size.Split("x".ToCharArray())[0].Trim());
					rdsConnection.DesktopHeight = int.Parse(remoteDesktopSettings.Size.Split("x".ToCharArray())[1].Trim());
				}
			}
			// Same-size-as-client-area overrides any explicit size by zeroing both dimensions.
			if (remoteDesktopSettings.SameSizeAsClientArea)
			{
				rdsConnection.DesktopHeight = 0;
				rdsConnection.DesktopWidth = 0;
			}

			var localResourcesSettings = server.LocalResources.Inherit
				? GetLocalResources(rdgfile, server.Parent)
				: server.LocalResources;

			rdsConnection.AudioRedirectionMode = localResourcesSettings.AudioRedirection;
			// Capture redirection is an integer mode in the file but a flag here, so any value
			// above 0 turns it on.
			rdsConnection.AudioCaptureRedirection = localResourcesSettings.AudioCaptureRedirection > 0;
			rdsConnection.RedirectClipboard = localResourcesSettings.RedirectClipboard;
			rdsConnection.RedirectDrives = localResourcesSettings.RedirectDrives;
			rdsConnection.RedirectPorts = localResourcesSettings.RedirectPorts;
			rdsConnection.RedirectPrinters = localResourcesSettings.RedirectPrinters;
			rdsConnection.RedirectSmartCards = localResourcesSettings.RedirectSmartCards;

			var securitySettings = server.SecuritySettings.Inherit
				? GetSecuritySettings(rdgfile, server.Parent)
				: server.SecuritySettings;

			rdsConnection.AuthenticationLevel = securitySettings.Authentication;

			ImportedConnectionCount = ImportedConnectionCount + 1;
		}

		/// <summary>
		/// Walks up Parent links to the first group whose credentials are not marked Inherit. Past
		/// the top-level group (null) it uses the file's credentials, or a fresh default object
		/// when those inherit too. Example: server, then group B (inherits), then group A (own
		/// values) returns A's credentials. The five Get* helpers below follow the same rule for
		/// their blocks.
		/// </summary>
		private static RDGLogonCredentials GetLogonCredentials(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				// Nothing above the file can supply values, so an inheriting file yields a default
				// object.
				if (rdgfile.Properties.LogonCredentials.Inherit)
					return new RDGLogonCredentials();

				return rdgfile.Properties.LogonCredentials;
			}

			if (group.Properties.LogonCredentials.Inherit)
				return GetLogonCredentials(rdgfile, group.Parent);

			return group.Properties.LogonCredentials;
		}

		private static RDGConnectionSettings GetConnectionSettings(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				if (rdgfile.Properties.ConnectionSettings.Inherit)
					return new RDGConnectionSettings();

				return rdgfile.Properties.ConnectionSettings;
			}

			if (group.Properties.ConnectionSettings.Inherit)
				return GetConnectionSettings(rdgfile, group.Parent);

			return group.Properties.ConnectionSettings;
		}

		private static RDGGatewaySettings GetGatewaySettings(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				if (rdgfile.Properties.GatewaySettings.Inherit)
					return new RDGGatewaySettings();

				return rdgfile.Properties.GatewaySettings;
			}

			if (group.Properties.GatewaySettings.Inherit)
				return GetGatewaySettings(rdgfile, group.Parent);

			return group.Properties.GatewaySettings;
		}

		private static RDGRemoteDesktop GetRemoteDesktop(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				if (rdgfile.Properties.RemoteDesktop.Inherit)
					return new RDGRemoteDesktop();

				return rdgfile.Properties.RemoteDesktop;
			}

			if (group.Properties.RemoteDesktop.Inherit)
				return GetRemoteDesktop(rdgfile, group.Parent);

			return group.Properties.RemoteDesktop;
		}

		private static RDGLocalResources GetLocalResources(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				if (rdgfile.Properties.LocalResources.Inherit)
					return new RDGLocalResources();

				return rdgfile.Properties.LocalResources;
			}

			if (group.Properties.LocalResources.Inherit)
				return GetLocalResources(rdgfile, group.Parent);

			return group.Properties.LocalResources;
		}

		private static RDGSecuritySettings GetSecuritySettings(RDGFile rdgfile, RDGGroup group)
		{
			if (group == null)
			{
				if (rdgfile.Properties.SecuritySettings.Inherit)
					return new RDGSecuritySettings();

				return rdgfile.Properties.SecuritySettings;
			}

			if (group.Properties.SecuritySettings.Inherit)
				return GetSecuritySettings(rdgfile, group.Parent);

			return group.Properties.SecuritySettings;
		}

		/// <summary>
		/// Reads the file-level credential profiles. Their children are read only when exactly one
		/// credentialsProfiles element exists, and each child becomes one entry whatever its
		/// element name. Zero or several such elements give an empty list.
		/// </summary>
		private static List<RDGLogonCredentials> ReadCredentialsFromNode(XmlNode xmlRootNode)
		{
			List<RDGLogonCredentials> credentials = new List<RDGLogonCredentials>();

			XmlNodeList credentialsNodes = null;
			XmlNodeList credentialNodes = null;
			try
			{
				// A failing SelectNodes is swallowed, which leaves credentialsNodes null and the
				// result empty.
				credentialsNodes = xmlRootNode.SelectNodes("credentialsProfiles");
			}
			catch (Exception)
			{
			}

			credentialNodes = null;
			if (credentialsNodes != null)
			{
				if (credentialsNodes.Count == 1)
				{
					credentialNodes = credentialsNodes[0].ChildNodes;
				}
			}

			if (credentialNodes != null)
			{
				if (credentialNodes.Count > 0)
				{
					foreach (XmlNode credentialsNode in credentialNodes)
					{
						RDGLogonCredentials rdsLogonCredentials = new RDGLogonCredentials();

						foreach (XmlNode childNode in credentialsNode.ChildNodes)
						{
							switch (childNode.Name)
							{
								case "profileName":
									rdsLogonCredentials.ProfileName = childNode.InnerText;
									XmlAttribute scopeAttribute = childNode.Attributes["scope"];
									if (scopeAttribute != null)
									{
										rdsLogonCredentials.Scope = scopeAttribute.Value;
									}
									continue;
								case "userName":
									rdsLogonCredentials.UserName = childNode.InnerText;
									continue;
								case "password":
									// Passwords of file-level profiles are not read, so these
									// entries never carry one.
									continue;
								case "domain":
									rdsLogonCredentials.Domain = childNode.InnerText;
									continue;
							}
						}

						credentials.Add(rdsLogonCredentials);
					}
				}
			}
			return credentials;
		}

		/// <summary>
		/// Builds the group tree recursively. On the file node (null parent) a properties child is
		/// ignored, because the file properties are read separately. On a group element, its
		/// properties child is read into that group. Each group gets only its direct server
		/// children.
		/// </summary>
		private static List<RDGGroup> ReadGroupsFromNode(XmlNode xmlRootNode, RDGGroup parent)
		{
			List<RDGGroup> groups = new List<RDGGroup>();

			foreach (XmlNode child in xmlRootNode.ChildNodes)
			{
				var name = child.Name;
				if (name == "properties")
				{
					if (parent != null)
					{
						// xmlRootNode is passed rather than child because ReadPropertiesFromNode
						// looks up the properties element itself.
						parent.Properties = ReadPropertiesFromNode(xmlRootNode);
					}
				}
				else if (name == "group")
				{
					RDGGroup rdsGroup = new RDGGroup();
					// This Parent link is what the Get* helpers climb during import.
					rdsGroup.Parent = parent;
					rdsGroup.Groups = ReadGroupsFromNode(child, rdsGroup);
					rdsGroup.Servers = ReadConnectionsFromNode(child, rdsGroup);
					groups.Add(rdsGroup);
				}
			}

			return groups;
		}

		/// <summary>
		/// Reads each direct server child into an RDGServer linked to addto, which is null for
		/// top-level servers.
		/// </summary>
		private static List<RDGServer> ReadConnectionsFromNode(XmlNode xmlRootNode, RDGGroup addto)
		{
			List<RDGServer> connections = new List<RDGServer>();

			foreach (XmlNode serverNode in xmlRootNode.SelectNodes("server"))
			{
				RDGServer rdsServer = new RDGServer();
				rdsServer.Parent = addto;

				foreach (XmlNode child in serverNode.ChildNodes)
				{
					switch (child.Name)
					{
						// Name and display name may sit in a nested properties element or directly
						// under the server; whichever comes later in document order wins.
						case "properties":
							foreach (XmlNode propertyNode in child.ChildNodes)
							{
								switch (propertyNode.Name)
								{
									case "name":
										rdsServer.Name = propertyNode.InnerText;
										break;
									case "displayName":
										rdsServer.DisplayName = propertyNode.InnerText;
										break;
								}
							}
							continue;
						case "name":
							rdsServer.Name = child.InnerText;
							continue;
						case "displayName":
							rdsServer.DisplayName = child.InnerText;
							continue;
						case "comment":
							rdsServer.Comment = child.InnerText;
							continue;
						case "logonCredentials":
							// An inherit attribute of None means the block holds its own values.
							// Any other value only sets Inherit on the server's existing block, so
							// the Get* helpers later resolve it from ancestors.
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.LogonCredentials = ReadLogonCredentialsFromNode(child);
							else
								rdsServer.LogonCredentials.Inherit = true;
							continue;
						case "connectionSettings":
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.ConnectionSettings = ReadConnectionSettingsFromNode(child);
							else
								rdsServer.ConnectionSettings.Inherit = true;
							continue;
						case "gatewaySettings":
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.GatewaySettings = ReadGatewaySettingsFromNode(child);
							else
								rdsServer.GatewaySettings.Inherit = true;
							continue;
						case "remoteDesktop":
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.RemoteDesktop = ReadRemoteDesktopFromNode(child);
							else
								rdsServer.RemoteDesktop.Inherit = true;
							continue;
						case "localResources":
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.LocalResources = ReadLocalResourcesFromNode(child);
							else
								rdsServer.LocalResources.Inherit = true;
							continue;
						case "securitySettings":
							if (child.Attributes["inherit"].Value == "None")
								rdsServer.SecuritySettings = ReadSecuritySettingsFromNode(child);
							else
								rdsServer.SecuritySettings.Inherit = true;
							continue;
					}
				}

				connections.Add(rdsServer);
			}

			return connections;
		}

		/// <summary>
		/// Reads the name, the comment and the six settings blocks from the properties child of the
		/// given node, with the same None-or-inherit rule as for server blocks. Unknown elements
		/// are ignored.
		/// </summary>
		private static RDGProperties ReadPropertiesFromNode(XmlNode xmlRootNode)
		{
			XmlNode childNode = xmlRootNode.SelectSingleNode("properties");
			RDGProperties tempProfile = new RDGProperties();

			foreach (XmlNode childNode1 in childNode.ChildNodes)
			{
				switch (childNode1.Name)
				{
					case "name":
						tempProfile.Name = childNode1.InnerText;
						continue;
					case "comment":
						tempProfile.Comment = childNode1.InnerText;
						continue;
					case "logonCredentials":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.LogonCredentials = ReadLogonCredentialsFromNode(childNode1);
						else
							tempProfile.LogonCredentials.Inherit = true;
						continue;
					case "connectionSettings":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.ConnectionSettings = ReadConnectionSettingsFromNode(childNode1);
						else
							tempProfile.ConnectionSettings.Inherit = true;
						continue;
					case "gatewaySettings":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.GatewaySettings = ReadGatewaySettingsFromNode(childNode1);
						else
							tempProfile.GatewaySettings.Inherit = true;
						continue;
					case "remoteDesktop":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.RemoteDesktop = ReadRemoteDesktopFromNode(childNode1);
						else
							tempProfile.RemoteDesktop.Inherit = true;
						continue;
					case "localResources":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.LocalResources = ReadLocalResourcesFromNode(childNode1);
						else
							tempProfile.LocalResources.Inherit = true;
						continue;
					case "securitySettings":
						if (childNode1.Attributes["inherit"].Value == "None")
							tempProfile.SecuritySettings = ReadSecuritySettingsFromNode(childNode1);
						else
							tempProfile.SecuritySettings.Inherit = true;
						continue;
				}
			}

			return tempProfile;
		}

		/// <summary>
		/// Returns a block with Inherit false; the scope attribute on profileName is what
		/// ImportServer checks for File.
		/// </summary>
		private static RDGLogonCredentials ReadLogonCredentialsFromNode(XmlNode childNode1)
		{
			RDGLogonCredentials credentials = new RDGLogonCredentials();
			credentials.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				switch (childNode2.Name)
				{
					case "profileName":
						credentials.ProfileName = childNode2.InnerText;
						XmlAttribute scopeAttribute = childNode2.Attributes["scope"];
						if (scopeAttribute != null)
						{
							credentials.Scope = scopeAttribute.Value;
						}
						continue;
					case "userName":
						credentials.UserName = childNode2.InnerText;
						continue;
					case "domain":
						credentials.Domain = childNode2.InnerText;
						continue;
					case "password":
						// Only a password stored as clear text (attribute exactly True) is kept.
						// Otherwise, including when the attribute is missing, the password is
						// empty.
						XmlAttribute clearTextAttribute = childNode2.Attributes["storeAsClearText"];
						if (clearTextAttribute != null && clearTextAttribute.Value == "True")
						{
							credentials.Password = childNode2.InnerText;
							continue;
						}
						credentials.Password = string.Empty;
						continue;
				}
			}

			return credentials;
		}

		private static RDGConnectionSettings ReadConnectionSettingsFromNode(XmlNode childNode1)
		{
			RDGConnectionSettings settings = new RDGConnectionSettings();
			settings.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				switch (childNode2.Name)
				{
					case "connectToConsole":
						// Booleans in these readers are true only for the exact text True; any
						// other text, lowercase true included, gives false.
						settings.ConnectToConsole = childNode2.InnerText == "True";
						continue;
					case "startProgram":
						settings.StartProgram = childNode2.InnerText;
						continue;
					case "workingDir":
						settings.WorkingDir = childNode2.InnerText;
						continue;
					case "port":
						int port = 0;
						// TryParse leaves the port at 0 on empty or non-numeric text, and
						// ImportServer turns 0 into the default port.
						int.TryParse(childNode2.InnerText != null ? childNode2.InnerText : string.Empty, out port);
						settings.Port = port;
						continue;
				}
			}

			return settings;
		}

		private static RDGGatewaySettings ReadGatewaySettingsFromNode(XmlNode childNode1)
		{
			RDGGatewaySettings settings = new RDGGatewaySettings();
			settings.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				switch (childNode2.Name)
				{
					case "userName":
						settings.UserName = childNode2.InnerText;
						continue;
					case "domain":
						settings.Domain = childNode2.InnerText;
						continue;
					case "password":
						try
						{
							// A missing storeAsClearText attribute makes .Value throw, and the
							// catch turns that into an empty password, like the logon-credential
							// rule.
							if (childNode2.Attributes["storeAsClearText"].Value == "True")
							{
								settings.Password = childNode2.InnerText;
							}
							else
							{
								settings.Password = string.Empty;
							}
						}
						catch (Exception)
						{
							settings.Password = string.Empty;
						}
						continue;
					case "enabled":
						settings.Enabled = childNode2.InnerText == "True";
						continue;
					case "hostname":
						settings.HostName = childNode2.InnerText;
						continue;
					case "logonMethod":
						// Kept as text; ImportServer compares it with "0" and "1".
						settings.LogonMethod = childNode2.InnerText;
						continue;
					case "localBypass":
						settings.LocalBypass = childNode2.InnerText == "True";
						continue;
					case "credSharing":
						settings.CredSharing = childNode2.InnerText == "True";
						continue;
				}
			}

			return settings;
		}

		private static RDGRemoteDesktop ReadRemoteDesktopFromNode(XmlNode childNode1)
		{
			RDGRemoteDesktop result = new RDGRemoteDesktop();
			result.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				switch (childNode2.Name)
				{
					case "size":
						result.Size = childNode2.InnerText;
						continue;
					case "sameSizeAsClientArea":
						result.SameSizeAsClientArea = childNode2.InnerText == "True";
						continue;
					case "fullScreen":
						result.FullScreen = childNode2.InnerText == "True";
						continue;
					case "colorDepth":
						// Unlike the local-resource integers, colour depth has no fallback.
						// Non-numeric text throws, and through the RoyalStore overload the new
						// document is removed.
						result.ColorDepth = int.Parse(childNode2.InnerText);
						continue;
				}
			}

			return result;
		}

		private static RDGLocalResources ReadLocalResourcesFromNode(XmlNode childNode1)
		{
			RDGLocalResources resources = new RDGLocalResources();
			resources.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				switch (childNode2.Name)
				{
					// Each integer in this reader falls back to 0 when its text does not parse.
					case "audioRedirectionMode":
						try
						{
							resources.AudioRedirection = int.Parse(childNode2.InnerText);
						}
						catch
						{
							resources.AudioRedirection = 0;
						}
						continue;
					case "audioRedirectionQuality":
						try
						{
							resources.AudioRedirectionQuality = int.Parse(childNode2.InnerText);
						}
						catch
						{
							resources.AudioRedirectionQuality = 0;
						}
						continue;
					case "audioCaptureRedirectionMode":
						try
						{
							resources.AudioCaptureRedirection = int.Parse(childNode2.InnerText);
						}
						catch
						{
							resources.AudioCaptureRedirection = 0;
						}
						continue;
					case "keyboardHook":
						try
						{
							resources.KeyboardHook = int.Parse(childNode2.InnerText);
						}
						catch
						{
							resources.KeyboardHook = 0;
						}
						continue;
					case "redirectClipboard":
						resources.RedirectClipboard = childNode2.InnerText == "True";
						continue;
					case "redirectDrives":
						resources.RedirectDrives = childNode2.InnerText == "True";
						continue;
					case "redirectPorts":
						resources.RedirectPorts = childNode2.InnerText == "True";
						continue;
					case "redirectPrinters":
						resources.RedirectPrinters = childNode2.InnerText == "True";
						continue;
					case "redirectSmartCards":
						resources.RedirectSmartCards = childNode2.InnerText == "True";
						continue;
				}
			}

			return resources;
		}

		/// <summary>
		/// Maps authentication level names case-insensitively: WarnIfFailed to 2, AuthRequired to 1
		/// and None to 0. Other text is parsed as an integer and throws if it is not numeric. Blank
		/// text leaves the default.
		/// </summary>
		private static RDGSecuritySettings ReadSecuritySettingsFromNode(XmlNode childNode1)
		{
			RDGSecuritySettings settings = new RDGSecuritySettings();
			settings.Inherit = false;

			foreach (XmlNode childNode2 in childNode1.ChildNodes)
			{
				if (childNode2.Name == "authenticationLevel")
				{
					if (!string.IsNullOrWhiteSpace(childNode2.InnerText))
					{
						if (string.Equals(childNode2.InnerText, "WarnIfFailed", StringComparison.OrdinalIgnoreCase))
						{
							settings.Authentication = 2;
						}
						else if (string.Equals(childNode2.InnerText, "AuthRequired", StringComparison.OrdinalIgnoreCase))
						{
							settings.Authentication = 1;
						}
						else if (string.Equals(childNode2.InnerText, "None", StringComparison.OrdinalIgnoreCase))
						{
							settings.Authentication = 0;
						}
						else
						{
							settings.Authentication = int.Parse(childNode2.InnerText);
						}
					}
				}
			}

			return settings;
		}
	}
}
