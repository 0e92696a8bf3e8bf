/*
 * Builds a new RoyalDocument tree from an XML export of connection records. Import turns the text
 * into a list of records, creates the document, and sends each record, in file order, to a builder
 * chosen by its kind. A builder finds or creates the folder path named by the record's
 * backslash-separated group and creates the matching object: folder, credential, RDP, SSH or one
 * of three web variants. It copies the shared fields first, then the kind-specific ones, and
 * attaches the object to its folder. Each method logs its arguments and locals through
 * Logger.LogError and rethrows. A failure while building closes the partly built document before
 * the exception leaves Import.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RoyalDocumentLibrary;
using RoyalPasswords.BrowserExtensions;
using RoyalUtils;

#endregion

namespace DradaVik.Importers.RDM
{
	/// <summary>
	/// Holds no state: every call works only on the document and record passed in, and Import is
	/// the only public entry point.
	/// </summary>
	public static class RDMImportManager
	{
		/// <summary>
		/// Returns null without creating a document when the deserialized list is null; otherwise
		/// returns the filled document. Any exception propagates to the caller after logging.
		/// </summary>
		public static RoyalDocument Import(RoyalStore store, string fileContent)
		{
			RoyalDocument document = null;
			List<RDMConnection> connections = null;
			// Kept outside the loop so the outer catch can log which record was being processed
			// when a failure occurred.
			RDMConnection connection = null;

			try
			{
				// Malformed XML throws inside Deserialize, which logs it, and then it is logged
				// again here with the store before being rethrown.
				connections = Deserialize<RDMArrayOfConnection>(fileContent).Connections;

				if (connections != null)
				{
					try
					{
						// Only created once a record list exists, so an input with no list never
						// adds a document to the store.
						document = new RoyalDocument(store, true, false, false);

						document.Name = "Imported Connections";

						// Records are handled strictly in file order, which matters for folders. A
						// group record only applies its details when it is the first to create its
						// folder path. If an earlier entry already created that path, the group's
						// details are not applied.
						foreach (var item in connections)
						{
							connection = item;

							AddObject(document, connection);
						}
					}
					catch (Exception)
					{
						// Closing the half-built document keeps it from staying open in the store.
						// Any error from the close itself is swallowed so that the original
						// exception is the one rethrown.
						try
						{
							if (document != null)
							{
								store.CloseDocument(document, false);
							}
						}
						catch (Exception)
						{
						}

						// A bare throw keeps the original stack trace for the outer catch and the
						// caller.
						throw;
					}
				}

				return document;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, store, document, connections, connection);

				throw;
			}
		}

		/// <summary>
		/// Generic XmlSerializer wrapper over an in-memory string. The cast assumes the XML's root
		/// matches TClass; a mismatch surfaces as an InvalidOperationException from the serializer.
		/// </summary>
		private static TClass Deserialize<TClass>(string text)
		{
			XmlReaderSettings settings = null;
			StringReader stringReader = null;
			XmlReader reader = null;

			try
			{
				settings = new XmlReaderSettings();
				// With DTDs prohibited, any DOCTYPE in the input makes the reader throw instead of
				// processing it.
				settings.ProhibitDtd = true;

				stringReader = new StringReader(text);
				reader = XmlReader.Create(stringReader, settings);
				// A new serializer is built on every call; this class calls it once per import.
				return (TClass)new XmlSerializer(typeof(TClass)).Deserialize(reader);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, settings, stringReader, reader);

				throw;
			}
			finally
			{
				// The XmlReader is closed before the StringReader it reads from. The null checks
				// cover a failure before either was created.
				if (reader != null)
				{
					reader.Close();
				}

				if (stringReader != null)
				{
					stringReader.Dispose();
				}
			}
		}

		/// <summary>
		/// Thin attach step shared by every builder; it is always called last, after the object's
		/// fields are set.
		/// </summary>
		private static void AddObject(RoyalBase obj, RoyalFolder parent)
		{
			try
			{
				parent.AddChild(obj, Guid.Empty, false, false);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, obj, parent);

				throw;
			}
		}

		/// <summary>
		/// Chooses the builder for one record. Kinds without a case are skipped silently, so
		/// unknown entries neither fail the import nor appear in the document.
		/// </summary>
		private static void AddObject(RoyalDocument root, RDMConnection connection)
		{
			// Initialized before the try so the catch can log a value even if reading
			// ConnectionType throws.
			var kind = default(RDMConnection.RDMConnectionKind);

			try
			{
				kind = connection.ConnectionType;

				switch (kind)
				{
					case RDMConnection.RDMConnectionKind.RDPConfigured:
						AddRDS(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.WebBrowser:
						AddWeb(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.LogMeIn:
						AddWebPortal(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.Group:
						AddFolder(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.Credential:
						AddCredential(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.SSHShell:
						AddSSH(root, connection);
						break;
					case RDMConnection.RDMConnectionKind.Ilo:
						AddWebLogin(root, connection);
						break;
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection, kind);

				throw;
			}
		}

		/// <summary>
		/// Copies fields shared by every kind and sets up the object's credential link. It runs
		/// before the kind-specific step, so those steps can override what it sets. Null or missing
		/// values leave the object's existing defaults untouched.
		/// </summary>
		private static void AddCommonInformation(RoyalBase obj, RDMConnection connection)
		{
			var id = Guid.Empty;
			DateTime? dateValue = null;
			RoyalObject credentialObject = null;
			string domain = null;
			RoyalObject loginObject = null;
			string loginDomain = null;

			try
			{
				// The source ID is reused only if no object in the document already has it.
				// Example: two records sharing one ID give the first the source ID and the second
				// a fresh GUID. A credential reference stores the source ID as-is, so it only
				// points at a credential that kept its source ID.
				if (connection.ID != Guid.Empty)
				{
					if (obj.Document.GetObjectByID(connection.ID, ObjectScopes.All) == null)
					{
						id = connection.ID;
					}
				}

				if (id == Guid.Empty)
				{
					id = Guid.NewGuid();
				}

				obj.ID = id;

				if (connection.Name != null)
				{
					obj.Name = connection.Name;
				}

				if (connection.Description != null)
				{
					obj.Description = connection.Description;
				}

				dateValue = connection.CreationDateTime;
				if (dateValue.HasValue)
				{
					obj.Created = dateValue.Value;
				}

				dateValue = connection.UpdateDateTime;
				if (dateValue.HasValue)
				{
					obj.Modified = dateValue.Value;
				}

				if (connection.CreatedBy != null)
				{
					obj.CreatedBy = connection.CreatedBy;
				}

				if (connection.UpdatedBy != null)
				{
					obj.ModifiedBy = connection.UpdatedBy;
				}

				// Credentials never get a credential link themselves; their username and password
				// are filled by AddCredentialInformation instead.
				if (!(obj is RoyalCredential))
				{
					if (connection.Credentials != null && connection.Credentials.CredentialMode == RDMConnection.RDMCredentialMode.UserName)
					{
						credentialObject = obj as RoyalObject;
						credentialObject.CredentialFromParent = false;
						credentialObject.CredentialMode = 2;

						domain = string.Empty;

						if (connection.Credentials.Domain != null)
						{
							domain = string.Format("{0}\\", connection.Credentials.Domain);
						}

						if (connection.Credentials.UserName != null)
						{
							credentialObject.CredentialUsername = string.Format("{0}{1}", domain, connection.Credentials.UserName);
						}
					}
					else if (connection.GroupDetails != null)
					{
						loginObject = obj as RoyalObject;
						loginObject.CredentialFromParent = false;
						loginObject.CredentialMode = 2;

						loginDomain = string.Empty;

						if (connection.GroupDetails.Domain != null)
						{
							loginDomain = string.Format("{0}\\", connection.GroupDetails.Domain);
						}

						if (connection.GroupDetails.UserName != null)
						{
							loginObject.CredentialUsername = string.Format("{0}{1}", loginDomain, connection.GroupDetails.UserName);
						}
					}
					else if (connection.CredentialConnectionID != Guid.Empty)
					{
						// Mode 3 stores only the referenced ID; no lookup is made, so the target
						// need not exist yet.
						var credentialReference = obj as RoyalObject;
						credentialReference.CredentialFromParent = false;
						credentialReference.CredentialMode = 3;
						credentialReference.CredentialId = connection.CredentialConnectionID;
					}
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, obj, connection, id, dateValue, credentialObject, domain, loginObject, loginDomain);

				throw;
			}
		}

		/// <summary>
		/// Used for Group records: walking the path creates the group's own folder as its last
		/// level. The returned list is not needed here.
		/// </summary>
		private static void AddFolder(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				GetTree(root, connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		/// <summary>
		/// Splits the record's group path on backslashes and walks it from the document root,
		/// reusing or creating one folder per level. Returns the folders top to bottom, or an empty
		/// list when the path is null or empty. Example: "Servers\Web" yields [Servers, Web].
		/// StringSplitOptions.None keeps empty parts, so "A\\B" gives an extra empty-named level
		/// between A and B.
		/// </summary>
		private static List<RoyalFolder> GetTree(RoyalDocument parentFolder, RDMConnection connection)
		{
			List<RoyalFolder> parentFolders = null;
			RoyalFolder currentFolder = null;
			string[] components = null;
			var level = 0;
			string folderName = null;

			try
			{
				parentFolders = new List<RoyalFolder>();

				if (!string.IsNullOrEmpty(connection.Group))
				{
					components = connection.Group.Split(new char[] { '\\' }, StringSplitOptions.None);
					currentFolder = parentFolder;

					for (level = 0; level < components.Length; level += 1)
					{
						folderName = components[level];

						// The record itself is passed only for a Group record at the last level,
						// so its ID, name and credentials land on its own folder. Intermediate
						// levels, and every level for other kinds, get just the path component as
						// their name.
						currentFolder = GetOrAddFolder(currentFolder, folderName, (connection.ConnectionType == RDMConnection.RDMConnectionKind.Group && level == components.Length - 1) ? connection : null);

						parentFolders.Add(currentFolder);
					}
				}

				return parentFolders;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection, parentFolders, currentFolder, components, level, folderName);

				throw;
			}
		}

		/// <summary>
		/// Returns the first folder child whose name equals the component (ordinal,
		/// case-sensitive), else creates one. A found folder is returned as-is, even when group
		/// details are supplied. A created group folder takes its name from the record's Name
		/// rather than the component. Later lookups therefore match it only when the two agree.
		/// </summary>
		private static RoyalFolder GetOrAddFolder(RoyalFolder folder, string name, RDMConnection groupConnection)
		{
			RoyalFolder subFolder = null;
			RoyalBase child = null;
			RoyalFolder existingFolder = null;

			try
			{
				foreach (var item in folder.GetChildren(false, ObjectScopes.All))
				{
					child = item;

					if (child as RoyalFolder != null && child.Name == name)
					{
						existingFolder = child as RoyalFolder;

						return existingFolder;
					}
				}

				// Created by type name through the document, then filled before being attached
				// below.
				subFolder = folder.Document.CreateObject("RoyalFolder") as RoyalFolder;

				if (groupConnection != null)
				{
					AddCommonInformation(subFolder, groupConnection);
					AddFolderInformation(subFolder, groupConnection);
				}
				else
				{
					subFolder.Name = name;
				}

				AddObject(subFolder, folder);

				return subFolder;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, folder, name, groupConnection, subFolder, child, existingFolder);

				throw;
			}
		}

		private static void AddFolderInformation(RoyalFolder folder, RDMConnection connection)
		{
			try
			{
				// Only collapses the folder; the record is passed so it can be logged on failure.
				folder.IsExpanded = false;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, folder, connection);

				throw;
			}
		}

		/// <summary>
		/// Resolves where a non-folder entry goes: the deepest folder of its group path, or the
		/// document itself when the path is empty. Example: group "Servers\Web" places the entry
		/// inside Web.
		/// </summary>
		private static RoyalFolder GetParentFolder(RoyalDocument root, RDMConnection connection)
		{
			List<RoyalFolder> folders = null;
			RoyalFolder folder = null;

			try
			{
				folders = GetTree(root, connection);

				// A RoyalDocument is itself a RoyalFolder, so the root can be the parent directly.
				folder = root;

				if (folders != null)
				{
					if (folders.Count > 0)
					{
						folder = folders[folders.Count - 1];
					}
				}

				return folder;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection, folders, folder);

				throw;
			}
		}

		private static void AddCredential(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddCredential(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		/// <summary>
		/// Shared fields are set first, then username and password, and the credential is attached
		/// last.
		/// </summary>
		private static RoyalCredential AddCredential(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var credential = parentFolder.Document.CreateObject("RoyalCredential") as RoyalCredential;

				AddCommonInformation(credential, connection);
				AddCredentialInformation(credential, connection);

				AddObject(credential, parentFolder);

				return credential;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		private static void AddCredentialInformation(RoyalCredential credential, RDMConnection connection)
		{
			string domain = null;

			try
			{
				if (connection.Credentials != null)
				{
					if (connection.Credentials.CredentialMode == RDMConnection.RDMCredentialMode.UserName || connection.Credentials.CredentialMode == RDMConnection.RDMCredentialMode.UserNameAndPassword)
					{
						domain = string.Empty;

						if (connection.Credentials.Domain != null)
						{
							domain = string.Format("{0}\\", connection.Credentials.Domain);
						}

						if (connection.Credentials.UserName != null)
						{
							credential.UserName = string.Format("{0}{1}", domain, connection.Credentials.UserName);
						}

						if (connection.Credentials.CredentialMode == RDMConnection.RDMCredentialMode.UserNameAndPassword)
						{
							if (connection.Credentials.PasswordStorage == RDMConnection.RDMPasswordStorage.PlainText)
							{
								if (connection.Credentials.Password != null)
								{
									credential.Password = connection.Credentials.Password;
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, credential, connection, domain);

				throw;
			}
		}

		/// <summary>
		/// The template is only a source: ApplyDefaultSettings(true) returns the object that is
		/// actually filled and attached. If that result is not a RoyalConnection, nothing is added
		/// and null is returned. The kind-specific step runs after this returns, so its values are
		/// set on an already attached object.
		/// </summary>
		private static RoyalConnection AddConnection(RoyalFolder parentFolder, RoyalConnection connectionTemplate, RDMConnection connection)
		{
			RoyalConnection newConnection = null;

			try
			{
				newConnection = connectionTemplate.ApplyDefaultSettings(true) as RoyalConnection;

				if (newConnection != null)
				{
					AddCommonInformation(newConnection, connection);
					AddConnectionInformation(newConnection, connection);

					AddObject(newConnection, parentFolder);
				}

				return newConnection;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connectionTemplate, connection, newConnection);

				throw;
			}
		}

		private static void AddConnectionInformation(RoyalConnection newConnection, RDMConnection connection)
		{
			try
			{
				// The whole Url becomes the URI, including any ":port" suffix; AddRDSInformation
				// separately parses that suffix into the port. SSH and web variants can replace
				// this URI later.
				if (connection.Url != null)
				{
					newConnection.URI = connection.Url;
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, newConnection, connection);

				throw;
			}
		}

		private static void AddRDS(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddRDS(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		private static RoyalRDSConnection AddRDS(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var rds = AddConnection(parentFolder, new RoyalRDSConnection(parentFolder.Document), connection) as RoyalRDSConnection;

				AddRDSInformation(rds, connection);

				return rds;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		/// <summary>
		/// Copies RDP settings field by field; each nullable value is written only when present, so
		/// absent values keep the defaults. The Disable* flags are inverted onto positive settings.
		/// Example: DisableWallpaper true gives ShowDesktopBackground false.
		/// </summary>
		private static void AddRDSInformation(RoyalRDSConnection rds, RDMConnection connection)
		{
			string portString = null;
			var port = 0;
			bool? boolValue = null;
			RDMConnection.RDMAuthentificationLevel? authentificationLevel = null;
			RDMConnection.RDMSoundHook? soundHook = null;
			RDMConnection.RDMScreenColor? screenColor = null;
			string gatewayDomain = null;

			try
			{
				if (!string.IsNullOrEmpty(connection.Url))
				{
					// Takes the text after the last colon as the port. "host:3389" sets 3389.
					// "host" or "host:" leave the port unchanged. A non-numeric or overflowing
					// suffix makes int.Parse throw, which is swallowed so the rest of the import
					// continues. Only negative values are skipped after a successful parse.
					if (connection.Url.Contains(":"))
					{
						portString = connection.Url.Substring(connection.Url.LastIndexOf(":") + 1);

						if (!string.IsNullOrEmpty(portString))
						{
							try
							{
								port = int.Parse(portString);

								if (port >= 0)
								{
									rds.RDPPort = port;
								}
							}
							catch
							{
							}
						}
					}
				}

				boolValue = connection.Console;
				if (boolValue.HasValue)
				{
					rds.ConsoleSession = boolValue.Value;
				}

				boolValue = connection.UsesClipboard;
				if (boolValue.HasValue)
				{
					rds.RedirectClipboard = boolValue.Value;
				}

				boolValue = connection.DisableWallpaper;
				if (boolValue.HasValue)
				{
					rds.ShowDesktopBackground = !boolValue.Value;
				}

				boolValue = connection.DisableThemes;
				if (boolValue.HasValue)
				{
					rds.ShowThemes = !boolValue.Value;
				}

				boolValue = connection.DisableMenuAnims;
				if (boolValue.HasValue)
				{
					rds.ShowMenuAnimations = !boolValue.Value;
				}

				boolValue = connection.DisableFullWindowDrag;
				if (boolValue.HasValue)
				{
					rds.ShowWindowContentsWhileDragging = !boolValue.Value;
				}

				boolValue = connection.DisableCursorBlinking;
				if (boolValue.HasValue)
				{
					rds.CursorBlinking = !boolValue.Value;
				}

				boolValue = connection.UsesPrinters;
				if (boolValue.HasValue)
				{
					rds.RedirectPrinters = boolValue.Value;
				}

				authentificationLevel = connection.AuthentificationLevel;
				if (authentificationLevel.HasValue)
				{
					// Stores the enum's underlying numeric value directly.
					rds.AuthenticationLevel = (int)authentificationLevel.Value;
				}

				if (connection.PreConnectionBlob != null)
				{
					rds.PreConnectionBlob = connection.PreConnectionBlob;
				}

				boolValue = connection.UsesSmartDevices;
				if (boolValue.HasValue)
				{
					rds.RedirectSmartCards = boolValue.Value;
				}

				soundHook = connection.SoundHook;
				if (soundHook.HasValue)
				{
					// Maps the three sound options to modes 0, 1 and 2; any other enum value
					// leaves the mode unchanged.
					switch (soundHook.Value)
					{
						case RDMConnection.RDMSoundHook.BringToThisComputer:
							rds.AudioRedirectionMode = 0;
							break;
						case RDMConnection.RDMSoundHook.LeaveAtRemoteComputer:
							rds.AudioRedirectionMode = 1;
							break;
						case RDMConnection.RDMSoundHook.DoNotPlay:
							rds.AudioRedirectionMode = 2;
							break;
					}
				}

				screenColor = connection.ScreenColor;
				if (screenColor.HasValue)
				{
					// Converts the named color options to bits per pixel, e.g. C256 becomes 8.
					// Values without a case leave the color depth unchanged.
					switch (screenColor.Value)
					{
						case RDMConnection.RDMScreenColor.C256:
							rds.ColorDepth = 8;
							break;
						case RDMConnection.RDMScreenColor.C15Bits:
							rds.ColorDepth = 15;
							break;
						case RDMConnection.RDMScreenColor.C16Bits:
							rds.ColorDepth = 16;
							break;
						case RDMConnection.RDMScreenColor.C24Bits:
							rds.ColorDepth = 24;
							break;
						case RDMConnection.RDMScreenColor.C32Bits:
							rds.ColorDepth = 32;
							break;
					}
				}

				boolValue = connection.UsesSerialPorts;
				if (boolValue.HasValue)
				{
					rds.RedirectPorts = boolValue.Value;
				}

				boolValue = connection.UsesHardDrives;
				if (boolValue.HasValue)
				{
					rds.RedirectDrives = boolValue.Value;
				}

				boolValue = connection.UsesDevices;
				if (boolValue.HasValue)
				{
					rds.RedirectDevices = boolValue.Value;
				}

				boolValue = connection.DisableBitmapCache;
				if (boolValue.HasValue)
				{
					rds.BitmapCaching = !boolValue.Value;
				}

				boolValue = connection.DisplayConnectionBar;
				if (boolValue.HasValue)
				{
					rds.DisplayConnectionBar = boolValue.Value;
				}

				// These settings come from the optional RDP sub-element. AlternateShell and
				// ShellWorkingDirectory are read from the record itself but are also only copied
				// when that element exists.
				if (connection.RDP != null)
				{
					boolValue = connection.RDP.NetworkLevelAuthentication;
					if (boolValue.HasValue)
					{
						rds.NetworkLevelAuthentication = boolValue.Value;
					}

					boolValue = connection.RDP.AudioCaptureRedirectionMode;
					if (boolValue.HasValue)
					{
						rds.RedirectAudioCapture = boolValue.Value;
					}

					boolValue = connection.RDP.PromptForCredentials;
					if (boolValue.HasValue)
					{
						rds.PromptForCredentials = boolValue.Value;
					}

					boolValue = connection.RDP.RedirectDirectX;
					if (boolValue.HasValue)
					{
						rds.RedirectDirectX = boolValue.Value;
					}

					boolValue = connection.RDP.UseRedirectionServerName;
					if (boolValue.HasValue)
					{
						rds.UseRedirectionServerName = boolValue.Value;
					}

					if (connection.RDP.LoadBalanceInfo != null)
					{
						rds.LoadBalanceInfo = connection.RDP.LoadBalanceInfo;
					}

					boolValue = connection.RDP.Compression;
					if (boolValue.HasValue)
					{
						rds.Compression = boolValue.Value;
					}

					boolValue = connection.RDP.EnableSuperPan;
					if (boolValue.HasValue)
					{
						rds.EnableSuperPan = boolValue.Value;
					}

					if (connection.AlternateShell != null)
					{
						rds.AlternateShell = connection.AlternateShell;
					}

					if (connection.ShellWorkingDirectory != null)
					{
						rds.ShellWorkingDirectory = connection.ShellWorkingDirectory;
					}

					// Gateway settings are applied only for the direct usage method; other methods
					// leave the gateway defaults.
					if (connection.RDP.GatewayUsageMethod == RDMRDP.RDMRDPGatewayUsageMethod.ModeDirect)
					{
						rds.GatewayUsageMethod = 1;

						if (connection.RDP.GatewayHostname != null)
						{
							rds.GatewayHostName = connection.RDP.GatewayHostname;
						}
					}

					if (connection.RDP.GatewayCredentialsSource == RDMConnection.RDMGatewayCredentialsSource.UserPassword)
					{
						rds.GatewayCredentialsSource = 0;

						if (connection.RDP.GatewayProfile != null)
						{
							rds.GatewayProfile = connection.RDP.GatewayProfile;
						}

						gatewayDomain = string.Empty;

						if (connection.RDP.GatewayDomain != null)
						{
							gatewayDomain = string.Format("{0}\\", connection.RDP.GatewayDomain);
						}

						if (connection.RDP.GatewayUserName != null)
						{
							rds.GatewayUserName = string.Format("{0}{1}", gatewayDomain, connection.RDP.GatewayUserName);
						}
					}
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, rds, connection, portString, port, boolValue, authentificationLevel, soundHook, screenColor, gatewayDomain);

				throw;
			}
		}

		private static void AddSSH(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddSSH(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		private static RoyalSSHConnection AddSSH(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var sshConnection = AddConnection(parentFolder, new RoyalSSHConnection(parentFolder.Document), connection) as RoyalSSHConnection;

				AddSSHInformation(sshConnection, connection);

				return sshConnection;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		/// <summary>
		/// Without a Terminal element the SSH entry keeps the URI copied from Url. With one, a
		/// non-null Host replaces it.
		/// </summary>
		private static void AddSSHInformation(RoyalSSHConnection ssh, RDMConnection connection)
		{
			try
			{
				if (connection.Terminal == null)
				{
					return;
				}

				if (connection.Terminal.Host != null)
				{
					ssh.URI = connection.Terminal.Host;
				}

				ssh.TerminalConnectionType = "SSH";
				// Copied without a presence check, unlike the nullable RDP fields.
				ssh.Port = connection.Terminal.HostPort;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, ssh, connection);

				throw;
			}
		}

		private static void AddWeb(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddWeb(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		private static RoyalWebConnection AddWeb(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var webConnection = AddConnection(parentFolder, new RoyalWebConnection(parentFolder.Document), connection) as RoyalWebConnection;

				AddWebInformation(webConnection, connection);

				return webConnection;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		/// <summary>
		/// WebBrowserUrl replaces the Url-based URI even when the Web element is missing. The
		/// remaining settings come only from that element. Autofill entries are built in a fixed
		/// order (username, domain, password, submit button), one for each control ID present. The
		/// list is stored only if it is non-empty; this variant does not set AutoFillEnabled.
		/// </summary>
		private static void AddWebInformation(RoyalWebConnection web, RDMConnection connection)
		{
			string domain = null;
			List<AutoFillElement> fields = null;
			string formId = null;
			bool? boolValue = null;

			try
			{
				if (connection.WebBrowserUrl != null)
				{
					web.URI = connection.WebBrowserUrl;
				}

				if (connection.Web == null)
				{
					return;
				}

				boolValue = connection.Web.OpenInExternalBrowser;
				if (boolValue.HasValue)
				{
					web.UseExternalBrowser = boolValue.Value;
				}

				domain = string.Empty;

				if (connection.Web.Domain != null)
				{
					domain = string.Format("{0}\\", connection.Web.Domain);
				}

				if (connection.Web.UserName != null)
				{
					// Runs after AddCommonInformation, so a web username replaces any credential
					// mode or reference set there.
					web.CredentialFromParent = false;
					web.CredentialMode = 2;
					web.CredentialUsername = string.Format("{0}{1}", domain, connection.Web.UserName);
				}

				fields = new List<AutoFillElement>();
				formId = string.Empty;

				if (connection.Web.FormId != null)
				{
					formId = connection.Web.FormId;
				}

				if (connection.Web.UserNameControlId != null)
				{
					fields.Add(new AutoFillElement
					{
						Type = AutoFillMode.EditField,
						TypeAndNameFilter = string.Empty,
						Value = BuildSelector(formId, connection.Web.UserNameControlId),
						Content = "$EffectiveUsername$"
					});
				}

				if (connection.Web.DomainControlId != null)
				{
					fields.Add(new AutoFillElement
					{
						Type = AutoFillMode.EditField,
						TypeAndNameFilter = string.Empty,
						Value = BuildSelector(formId, connection.Web.DomainControlId),
						Content = "$EffectiveDomain$"
					});
				}

				if (connection.Web.PasswordControlId != null)
				{
					fields.Add(new AutoFillElement
					{
						Type = AutoFillMode.EditField,
						TypeAndNameFilter = string.Empty,
						Value = BuildSelector(formId, connection.Web.PasswordControlId),
						Content = "$EffectivePassword$"
					});
				}

				if (connection.Web.SubmitControlId != null)
				{
					fields.Add(new AutoFillElement
					{
						Type = AutoFillMode.Button,
						TypeAndNameFilter = string.Empty,
						Value = BuildSelector(formId, connection.Web.SubmitControlId)
					});
				}

				if (fields.Count > 0)
				{
					web.AutoFillElements = fields.ToArray();
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, web, connection, domain, fields, formId, boolValue);

				throw;
			}
		}

		private static void AddWebPortal(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddWebPortal(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		private static RoyalWebConnection AddWebPortal(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var webConnection = AddConnection(parentFolder, new RoyalWebConnection(parentFolder.Document), connection) as RoyalWebConnection;

				AddWebPortalInformation(webConnection, connection);

				return webConnection;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		/// <summary>
		/// A web entry with a fixed icon and fixed login form controls. The icon is set before the
		/// null check, so it applies even when the record has no LogMeIn element. The three
		/// selectors are always "#user", "#pass" and "#login", because the form ID is empty.
		/// </summary>
		private static void AddWebPortalInformation(RoyalWebConnection web, RDMConnection connection)
		{
			List<AutoFillElement> fields = null;
			string formId = null;
			bool? boolValue = null;

			try
			{
				web.ImageName = "WebPortal";

				if (connection.LogMeIn == null)
				{
					return;
				}

				boolValue = connection.LogMeIn.OpenInExternalBrowser;
				if (boolValue.HasValue)
				{
					web.UseExternalBrowser = boolValue.Value;
				}

				if (connection.LogMeIn.DashboardEmail != null)
				{
					web.CredentialFromParent = false;
					web.CredentialMode = 2;
					// The dashboard email is stored as-is, with no domain prefix.
					web.CredentialUsername = connection.LogMeIn.DashboardEmail;
				}

				fields = new List<AutoFillElement>();
				formId = string.Empty;

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.EditField,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, "user"),
					Content = "$EffectiveUsernameWithDomain$"
				});

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.EditField,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, "pass"),
					Content = "$EffectivePassword$"
				});

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.Button,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, "login")
				});

				web.AutoFillElements = fields.ToArray();
				web.AutoFillEnabled = true;

				// In dashboard-host mode only DashboardHostUrl can replace the URI. If it is null,
				// the Url-based URI from AddConnection stays, and LogMeIn.Url is ignored.
				if (connection.LogMeIn.Mode == RDMLogMeIn.Modes.DashboardHost)
				{
					if (connection.LogMeIn.DashboardHostUrl != null)
					{
						web.URI = connection.LogMeIn.DashboardHostUrl;
					}
				}
				else if (connection.LogMeIn.Url != null)
				{
					web.URI = connection.LogMeIn.Url;
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, web, connection, fields, formId, boolValue);

				throw;
			}
		}

		private static void AddWebLogin(RoyalDocument root, RDMConnection connection)
		{
			try
			{
				AddWebLogin(GetParentFolder(root, connection), connection);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, root, connection);

				throw;
			}
		}

		private static RoyalWebConnection AddWebLogin(RoyalFolder parentFolder, RDMConnection connection)
		{
			try
			{
				var webConnection = AddConnection(parentFolder, new RoyalWebConnection(parentFolder.Document), connection) as RoyalWebConnection;

				AddWebLoginInformation(webConnection, connection);

				return webConnection;
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, parentFolder, connection);

				throw;
			}
		}

		/// <summary>
		/// Like the portal variant, but the control IDs come from the record with fixed fallbacks.
		/// AutoSubmit controls whether the form is submitted automatically. The icon is set even
		/// when the record has no ILO element.
		/// </summary>
		private static void AddWebLoginInformation(RoyalWebConnection web, RDMConnection connection)
		{
			List<AutoFillElement> fields = null;
			string formId = null;
			string usernameField = null;
			string passwordField = null;
			string submitField = null;
			bool? boolValue = null;

			try
			{
				web.ImageName = "WebLogin";

				if (connection.ILO == null)
				{
					return;
				}

				boolValue = connection.ILO.AutoSubmit;
				if (boolValue.HasValue)
				{
					web.SubmitAutomatically = boolValue.Value;
				}

				if (connection.ILO.UserName != null)
				{
					web.CredentialFromParent = false;
					web.CredentialMode = 2;
					web.CredentialUsername = connection.ILO.UserName;
				}

				fields = new List<AutoFillElement>();
				formId = string.Empty;
				// Example: a null UserNameControlId falls back to "username", giving the selector
				// "#username".
				usernameField = connection.ILO.UserNameControlId ?? "username";
				passwordField = connection.ILO.PasswordControlId ?? "password";
				submitField = connection.ILO.SubmitControlId ?? "submit";

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.EditField,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, usernameField),
					Content = "$EffectiveUsernameWithDomain$"
				});

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.EditField,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, passwordField),
					Content = "$EffectivePassword$"
				});

				fields.Add(new AutoFillElement
				{
					Type = AutoFillMode.Button,
					TypeAndNameFilter = string.Empty,
					Value = BuildSelector(formId, submitField)
				});

				web.AutoFillElements = fields.ToArray();
				web.AutoFillEnabled = true;

				// A non-null ILO.Url replaces the Url-based URI set by AddConnection.
				if (connection.ILO.Url != null)
				{
					web.URI = connection.ILO.Url;
				}
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, web, connection, fields, formId, usernameField, passwordField, submitField, boolValue);

				throw;
			}
		}

		/// <summary>
		/// Builds an ID selector, prefixed by the form's ID when one is given. Example: form
		/// "login" with control "user" gives "#login #user". An empty, whitespace or null form ID
		/// gives "#user", since string.Concat treats null as empty. IDs are inserted without any
		/// escaping.
		/// </summary>
		private static string BuildSelector(string formId, string controlId)
		{
			try
			{
				if (!string.IsNullOrWhiteSpace(formId))
				{
					formId = string.Concat("#", formId, " ");
				}

				return string.Concat(formId, "#", controlId);
			}
			catch (Exception exception)
			{
				Logger.LogError(exception, formId, controlId);

				throw;
			}
		}
	}
}
