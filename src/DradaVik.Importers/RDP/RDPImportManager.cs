/*
 * Builds Royal RDS connections from RDP files and copies RDP settings onto connections. Import
 * first parses every file named by the spec (through ReadConnectionInfos, ReadRdpFile,
 * ReadFileLines and ParseRdpLines). It then creates one connection per parsed info in the target
 * folder and fills it with ApplyConnectionInfo. The two ApplyRdpFilePropertiesToConnection
 * overloads run the same parse-and-apply path for a single existing connection, reading either a
 * file on disk or supplied text. Every method catches any exception, hands it and its locals to
 * ComponentTypeClientLayout.AddState, and rethrows with a bare throw, so the original stack trace
 * is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RoyalDocumentLibrary;

namespace DradaVik.Importers.RDP
{
	/// <summary>
	/// All members are static and the class has no fields, so no state carries over between calls.
	/// </summary>
	public static class RDPImportManager
	{
		/// <summary>
		/// Returns only the connections whose settings applied without error. An entry that fails
		/// during ApplyConnectionInfo has already been created by CreateConnection, and that
		/// creation is not undone here.
		/// </summary>
		public static List<RoyalConnection> Import(RoyalFolder parentFolder, RDPImportSpecification importSpec)
		{
			try
			{
				return ImportConnections(parentFolder, importSpec);
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, parentFolder, importSpec);
				throw;
			}
		}

		/// <summary>
		/// The file is read and parsed before the connection is touched. A read or parse failure
		/// therefore leaves the connection unchanged and reaches the caller.
		/// </summary>
		public static void ApplyRdpFilePropertiesToConnection(RoyalRDSConnection connection, string filename)
		{
			try
			{
				ApplyConnectionInfo(ReadRdpFile(filename), connection);
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, connection, filename);
				throw;
			}
		}

		/// <summary>
		/// Parses fileContent instead of reading a file. filename is only passed on to
		/// ParseRdpLines together with the parsed lines and is never opened.
		/// </summary>
		public static void ApplyRdpFilePropertiesToConnection(RoyalRDSConnection connection, string filename, string fileContent)
		{
			try
			{
				ApplyConnectionInfo(ParseRdpContent(filename, fileContent), connection);
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, connection, filename, fileContent);
				throw;
			}
		}

		private static List<RoyalConnection> ImportConnections(RoyalFolder folder, RDPImportSpecification spec)
		{
			List<RoyalConnection> list = default;
			List<RDPConnectionInfoType>.Enumerator enumerator = default;
			RDPConnectionInfoType rdpconnectionInfoType = default;
			RoyalRDSConnection connection = default;
			Exception ex = default;
			string text = default;
			try
			{
				// Every file is read and parsed before any connection is created. An unreadable
				// file therefore aborts the import before anything is added to the folder.
				List<RDPConnectionInfoType> src = ReadConnectionInfos(spec);
				list = StubListClientLayout.IncreaseReference();
				enumerator = FileSettingsClientLayout.IncreaseReference(src);
				try
				{
					while (ContextTokenClientLayout.IncreaseReference(ref enumerator))
					{
						rdpconnectionInfoType = PluginManagerClientLayout.IncreaseReference(ref enumerator);
						// This call sits outside the inner try. An exception from CreateConnection
						// ends the whole import, while one from ApplyConnectionInfo only skips the
						// current entry.
						connection = CreateConnection(folder);
						try
						{
							PartitionTableClientLayout.IncreaseReference(list, ApplyConnectionInfo(rdpconnectionInfoType, connection));
						}
						catch (Exception ex2)
						{
							ex = ex2;
							// ex and text are outer locals, so the outer catch can also report the
							// most recent per-entry failure if a later step throws.
							text = PageConverterClientLayout.IncreaseReference(StringResourceTable.GetString(3516), ConditionTableClientLayout.IncreaseReference(rdpconnectionInfoType));
							// The failed entry is reported with a RoyalLogEntry severity and a
							// message built from the info, and the loop moves on to the next info.
							ActivatorLayoutClientLayout.IncreaseReference(VectorServiceClientLayout.IncreaseReference(), text, (RoyalLogEntry.Severities)PcitureOptionsClientLayout.ReadInt32(956), StringResourceTable.GetString(3597), PartitionContextClientLayout.IncreaseReference(ex), ConnectionEventArgsDeploymentOptions.reason);
						}
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				return list;
			}
			catch (Exception ex3)
			{
				ComponentTypeClientLayout.AddState(ex3, folder, spec, list, enumerator, rdpconnectionInfoType, connection, ex, text);
				throw;
			}
		}

		/// <summary>
		/// Builds a new RDS connection for folder. The flags passed along come from option values
		/// compared with zero.
		/// </summary>
		private static RoyalRDSConnection CreateConnection(RoyalFolder folder)
		{
			RoyalRDSConnection result = default, fallback = default;
			try
			{
				result = ComponentStreamDeploymentOptions.reason;
				result = DiskTokenDeploymentOptions.IncreaseReference(PaneCollectionClientLayout.IncreaseReference(DriveResolverClientLayout.IncreaseReference(NodeTypeClientLayout.IncreaseReference(folder)), PcitureOptionsClientLayout.ReadInt32(960) != 0));
				if (result != null)
				{
					try
					{
						// If this call, made with the folder, the new connection and Guid.Empty,
						// throws, the exception is swallowed.
						// ComponentStreamDeploymentOptions.reason is then returned in place of the
						// connection just built.
						TreeNodeLoaderClientLayout.IncreaseReference(folder, result, Guid.Empty, PcitureOptionsClientLayout.ReadInt32(964) != 0, PcitureOptionsClientLayout.ReadInt32(968) != 0);
					}
					catch (Exception)
					{
						fallback = ComponentStreamDeploymentOptions.reason;
						return fallback;
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, folder, result, fallback);
				throw;
			}
		}

		/// <summary>
		/// Overwrites the fields of connection from info and returns that same connection object.
		/// ImportConnections adds the returned object to its list; the
		/// ApplyRdpFilePropertiesToConnection overloads ignore it.
		/// </summary>
		private static RoyalConnection ApplyConnectionInfo(RDPConnectionInfoType info, RoyalRDSConnection connection)
		{
			string name = default, host = default;
			int port = default;
			string fileTitle = default, domainPrefix = default;
			int size = default;
			try
			{
				// Reads the connection's current value so the catch can report it. Every branch
				// below replaces it.
				name = ViewScopeClientLayout.IncreaseReference(connection);
				host = GetHostName(ConfigResolverClientLayout.IncreaseReference(info));
				// The connection's current value is passed as GetPort's default, so it is kept
				// when the address yields no port.
				port = GetPort(ConfigResolverClientLayout.IncreaseReference(info), ComponentEditorClientLayout.IncreaseReference(connection));
				fileTitle = RegistryManagerClientLayout.IncreaseReference(ConditionTableClientLayout.IncreaseReference(info));
				// Name precedence: the PaneServiceClientLayout value from info, then the file
				// title, then the host. The first candidate for which ClientCollectionClientLayout
				// returns false is used.
				if (!ClientCollectionClientLayout.IncreaseReference(PaneServiceClientLayout.IncreaseReference(info)))
				{
					name = PaneServiceClientLayout.IncreaseReference(info);
				}
				else if (!ClientCollectionClientLayout.IncreaseReference(fileTitle))
				{
					name = fileTitle;
				}
				else
				{
					name = host;
				}
				ProcessServiceClientLayout.IncreaseReference(connection, name);
				LineSiteClientLayout.IncreaseReference(connection, host);
				PluginScopeClientLayout.IncreaseReference(connection, port);
				// Any exception in this block is swallowed. The remaining settings below are still
				// applied even if these fields fail.
				try
				{
					// domainPrefix stays empty when the FormScopeClientLayout check is true.
					// Otherwise it is the ViewEditorClientLayout value from info joined with
					// string resource 3630, and the result is then joined with the
					// ContextStreamClientLayout value.
					domainPrefix = FormScopeClientLayout.IncreaseReference(ViewEditorClientLayout.IncreaseReference(info)) ? string.Empty : ToolboxSetClientLayout.IncreaseReference(ViewEditorClientLayout.IncreaseReference(info), StringResourceTable.GetString(3630));
					DirectoryHelperClientLayout.IncreaseReference(connection, ToolboxSetClientLayout.IncreaseReference(domainPrefix, ContextStreamClientLayout.IncreaseReference(info)));
					if (!FormScopeClientLayout.IncreaseReference(SelectionConverterClientLayout.IncreaseReference(info)))
					{
						ToolboxQueueClientLayout.IncreaseReference(connection, SelectionConverterClientLayout.IncreaseReference(info));
					}
				}
				catch (Exception)
				{
				}
				// This value is a fixed option value, not taken from info.
				OptionsListClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(972));
				DriveOptionsClientLayout.IncreaseReference(connection, PaneManagerClientLayout.IncreaseReference(info));
				// When the ResourceDesignerClientLayout value equals option 976, both size setters
				// get the same option value 980. Otherwise each setter takes its own value from
				// info.
				if (ResourceDesignerClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(976))
				{
					PcitureTokenClientLayout.IncreaseReference(connection, size = PcitureOptionsClientLayout.ReadInt32(980));
					PackageResolverClientLayout.IncreaseReference(connection, size);
				}
				else
				{
					PackageResolverClientLayout.IncreaseReference(connection, FunctionSiteClientLayout.IncreaseReference(info));
					PcitureTokenClientLayout.IncreaseReference(connection, MenuItemTypeClientLayout.IncreaseReference(info));
				}
				// Each of these flags is true only when the info value equals its option constant.
				// Any other value sets false, so an earlier setting on the connection is
				// overwritten rather than kept.
				FormSettingsClientLayout.IncreaseReference(connection, FormTypeClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(984));
				SymbolQueueClientLayout.IncreaseReference(connection, AssistantQueueClientLayout.IncreaseReference(info));
				PcitureSettingsClientLayout.IncreaseReference(connection, ConnectionListClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(988));
				IconClientLayout.IncreaseReference(connection, NodeCollectionClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(992));
				ProcessLoaderClientLayout.IncreaseReference(connection, ActivityStackClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(996));
				ResourceLoaderClientLayout.IncreaseReference(connection, MemoryContextClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1000));
				FormStreamClientLayout.IncreaseReference(connection, PaneEventArgsClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1004));
				FormTokenClientLayout.IncreaseReference(connection, DeviceEventArgsClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1008));
				// Either condition triggers the block. In both cases DecodeString is applied to
				// the PackageTableClientLayout value, even when only the ActionQueueClientLayout
				// test matched.
				if (MenuInvokerClientLayout.IncreaseReference(PackageTableClientLayout.IncreaseReference(info), StringResourceTable.GetString(3633)) || ActionQueueClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1012))
				{
					PaneSerializerClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1016) != 0);
					BuilderProviderClientLayout.IncreaseReference(connection, DecodeString(PackageTableClientLayout.IncreaseReference(info)));
				}
				GroupLoaderClientLayout.IncreaseReference(connection, StreamQueueClientLayout.IncreaseReference(info));
				XmlFileConverterClientLayout.IncreaseReference(connection, DockingPaneScopeClientLayout.IncreaseReference(info));
				DialogTypeClientLayout.IncreaseReference(connection, ActivitySiteClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1020));
				ConditionSetClientLayout.IncreaseReference(connection, MenuSetClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1024));
				BookmarkClientLayout.IncreaseReference(connection, IconProviderClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1028));
				EmulatorClientLayout.IncreaseReference(connection, DockingPaneTreeClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1032));
				DialogManagerClientLayout.IncreaseReference(connection, TextFileLayoutClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1036));
				DialogLoaderClientLayout.IncreaseReference(connection, DockingPaneHelperClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1040));
				PaneLoaderClientLayout.IncreaseReference(connection, OutlineClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1044));
				PageFactoryClientLayout.IncreaseReference(connection, SymbolServiceClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1048));
				EditorTypeClientLayout.IncreaseReference(connection, OptionsTokenClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1052));
				AssemblyInvokerClientLayout.IncreaseReference(connection, OptionsSiteClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1056));
				ConditionCollectionClientLayout.IncreaseReference(connection, ViewManagerClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1060));
				DomainSetClientLayout.IncreaseReference(connection, DockingPaneStackClientLayout.IncreaseReference(info));
				// The three tests are separate ifs, not an else-if chain. A value matching none of
				// them leaves the ActivatorStackClientLayout setting unchanged, and if two
				// constants were equal the later assignment would win.
				if (ReferenceAttributeClientLayout.IncreaseReference(info) == 0)
				{
					ActivatorStackClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1064));
				}
				if (ReferenceAttributeClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1068))
				{
					ActivatorStackClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1072));
				}
				if (ReferenceAttributeClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1076))
				{
					ActivatorStackClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1080));
				}
				ToolboxOptionsClientLayout.IncreaseReference(connection, ConnectionClientLayout.IncreaseReference(info));
				// As above, a value matching neither test leaves the BitmapSettingsClientLayout
				// setting as it was.
				if (EditorTokenClientLayout.IncreaseReference(info) == PcitureOptionsClientLayout.ReadInt32(1084))
				{
					BitmapSettingsClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1088));
				}
				if (EditorTokenClientLayout.IncreaseReference(info) == 0)
				{
					BitmapSettingsClientLayout.IncreaseReference(connection, PcitureOptionsClientLayout.ReadInt32(1092));
				}
				return connection;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, info, connection, name, host, port, fileTitle, domainPrefix, size);
				throw;
			}
		}

		/// <summary>
		/// A failure to set the named value is not rethrown. A message containing propertyName and
		/// the value is appended to errors instead, so one bad line does not stop parsing. errors
		/// is passed by ref but is never reassigned here.
		/// </summary>
		private static void SetPropertyValue(object target, string propertyName, object value, ref StringBuilder errors)
		{
			try
			{
				try
				{
					ToolboxCollectionClientLayout.IncreaseReference(ActionInvokerClientLayout.IncreaseReference(PaneListClientLayout.IncreaseReference(target), propertyName), target, value, ToolbarDictionaryDeploymentOptions.reason);
				}
				catch (Exception)
				{
					DriveTableClientLayout.IncreaseReference(errors, TextFileLoaderClientLayout.IncreaseReference(ToolboxSetClientLayout.IncreaseReference(StringResourceTable.GetString(3636), BookmarkInvokerClientLayout.IncreaseReference()), propertyName, PartitionContextClientLayout.IncreaseReference(value)));
				}
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, target, propertyName, value, errors);
				throw;
			}
		}

		/// <summary>
		/// Builds a new string from value's characters; the input is not changed. The result starts
		/// empty, so an input with no matching characters yields an empty string.
		/// </summary>
		private static string DecodeString(string value)
		{
			string text = default;
			char[] array = default;
			int num = default;
			try
			{
				text = "";
				array = PaneTokenClientLayout.ListSymbol(value);
				num = PcitureOptionsClientLayout.ReadInt32(1100);
				// Scans from option position 1100 with step 1112. At each position holding the
				// character given by option 1104, it appends the character found option 1108
				// places earlier, followed by string resource 3820.
				while (num < (int)EmulatorScopeDeploymentOptions.IncreaseReference(array))
				{
					if (array[num] == PcitureOptionsClientLayout.ReadInt32(1104))
					{
						text = ContextResolverClientLayout.IncreaseReference(text, AssemblyLayoutClientLayout.IncreaseReference(ref array[num - PcitureOptionsClientLayout.ReadInt32(1108)]), StringResourceTable.GetString(3820));
					}
					num += PcitureOptionsClientLayout.ReadInt32(1112);
				}
				return text;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, value, text, array, num);
				throw;
			}
		}

		/// <summary>
		/// Parses each file from the List&lt;string&gt; taken from spec, in list order. There is no
		/// per-file catch, so the first failing file aborts the whole read.
		/// </summary>
		private static List<RDPConnectionInfoType> ReadConnectionInfos(RDPImportSpecification spec)
		{
			List<RDPConnectionInfoType> result = default;
			List<string>.Enumerator enumerator = default;
			string rdpfile = default;
			try
			{
				result = FunctionOptionsClientLayout.IncreaseReference();
				enumerator = OptionsSetClientLayout.IncreaseReference(FormHelperClientLayout.IncreaseReference(spec));
				try
				{
					while (XmlFileInvokerClientLayout.IncreaseReference(ref enumerator))
					{
						rdpfile = WindowHelperClientLayout.IncreaseReference(ref enumerator);
						DatabaseTokenClientLayout.IncreaseReference(result, ReadRdpFile(rdpfile));
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, spec, result, enumerator, rdpfile);
				throw;
			}
		}

		/// <summary>
		/// File-based entry into ParseRdpLines. It differs from ParseRdpContent only in where the
		/// lines come from.
		/// </summary>
		private static RDPConnectionInfoType ReadRdpFile(string fileName)
		{
			List<string> fileContent = default;
			try
			{
				fileContent = ReadFileLines(fileName);
				return ParseRdpLines(fileName, fileContent);
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, fileName, fileContent);
				throw;
			}
		}

		/// <summary>
		/// Text-based entry into ParseRdpLines, used when the caller already holds the file
		/// content.
		/// </summary>
		private static RDPConnectionInfoType ParseRdpContent(string fileName, string content)
		{
			List<string> fileContent = default;
			try
			{
				fileContent = ReadStringLines(content);
				return ParseRdpLines(fileName, fileContent);
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, fileName, content, fileContent);
				throw;
			}
		}

		/// <summary>
		/// Parses name/type/value lines into one info object and records fileName on it before
		/// parsing. Problems with individual lines are collected in errors and reported once, and
		/// the info is returned anyway.
		/// </summary>
		private static RDPConnectionInfoType ParseRdpLines(string fileName, List<string> lines)
		{
			StringBuilder errors = default;
			RDPConnectionInfoType result = default;
			List<string>.Enumerator enumerator = default;
			string line = default;
			string[] parts = default;
			string propertyName = default;
			object value = default;
			int intValue = default, index = default;
			try
			{
				errors = PcitureTableClientLayout.IncreaseReference();
				result = SymbolResolverClientLayout.IncreaseReference();
				ProcessProviderClientLayout.IncreaseReference(result, fileName);
				enumerator = OptionsSetClientLayout.IncreaseReference(lines);
				try
				{
					while (XmlFileInvokerClientLayout.IncreaseReference(ref enumerator))
					{
						line = WindowHelperClientLayout.IncreaseReference(ref enumerator);
						// Null entries and lines that compare equal to an empty string after
						// ContextQueueClientLayout are skipped without an error.
						if (line != null)
						{
							if (!MenuInvokerClientLayout.IncreaseReference(ContextQueueClientLayout.IncreaseReference(line), ""))
							{
								// The separator array holds one character taken from an option
								// value and is rebuilt for every line.
								char[] separators = ControlSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1116));
								separators[PcitureOptionsClientLayout.ReadInt32(1120)] = (char)PcitureOptionsClientLayout.ReadInt32(1124);
								parts = IconResolverClientLayout.IncreaseReference(line, separators);
								// Lines that split into fewer than option 1128 parts are ignored
								// silently, with no error recorded.
								if ((int)ControlInfoDeploymentOptions.IncreaseReference(parts) >= PcitureOptionsClientLayout.ReadInt32(1128))
								{
									// The property name is the part at option index 1132, with
									// string resource 3823 replaced by an empty string.
									propertyName = GroupSetClientLayout.IncreaseReference(parts[PcitureOptionsClientLayout.ReadInt32(1132)], StringResourceTable.GetString(3823), "");
									value = TextFileSerializerDeploymentOptions.reason;
									// The type part decides how the value is built. A match with
									// string resource 3826 means an integer; anything else is
									// treated as text.
									if (MenuInvokerClientLayout.IncreaseReference(parts[PcitureOptionsClientLayout.ReadInt32(1136)] ?? "", StringResourceTable.GetString(3826)))
									{
										if (PluginCollectionClientLayout.IncreaseReference(parts[PcitureOptionsClientLayout.ReadInt32(1140)] ?? "", ref intValue))
										{
											value = intValue;
										}
										else
										{
											DriveTableClientLayout.IncreaseReference(errors, TextFileLoaderClientLayout.IncreaseReference(ToolboxSetClientLayout.IncreaseReference(StringResourceTable.GetString(3829), BookmarkInvokerClientLayout.IncreaseReference()), propertyName, parts[PcitureOptionsClientLayout.ReadInt32(1144)]));
											// An unparsable integer is logged to errors, and
											// continue skips SetPropertyValue, so the property
											// keeps its previous value.
											continue;
										}
									}
									else
									{
										// The text value concatenates every part from option index
										// 1148 onward. String resource 4017 is inserted between
										// parts but not after the last one.
										for (index = PcitureOptionsClientLayout.ReadInt32(1148); index < (int)ControlInfoDeploymentOptions.IncreaseReference(parts); index += PcitureOptionsClientLayout.ReadInt32(1156))
										{
											value = AddinTokenClientLayout.IncreaseReference(value, parts[index]);
											if (index != (int)ControlInfoDeploymentOptions.IncreaseReference(parts) - PcitureOptionsClientLayout.ReadInt32(1152))
											{
												value = AddinTokenClientLayout.IncreaseReference(value, StringResourceTable.GetString(4017));
											}
										}
									}
									SetPropertyValue(result, propertyName, value, ref errors);
								}
							}
						}
					}
				}
				finally
				{
					enumerator.Dispose();
				}
				// All per-line errors are reported in a single log entry, and only when the errors
				// value exceeds option 1160.
				if (PartitionTypeClientLayout.IncreaseReference(errors) > PcitureOptionsClientLayout.ReadInt32(1160))
				{
					ActivatorLayoutClientLayout.IncreaseReference(VectorServiceClientLayout.IncreaseReference(), PageConverterClientLayout.IncreaseReference(StringResourceTable.GetString(4020), PartitionContextClientLayout.IncreaseReference(errors)), (RoyalLogEntry.Severities)PcitureOptionsClientLayout.ReadInt32(1164), StringResourceTable.GetString(3597), "", ConnectionEventArgsDeploymentOptions.reason);
				}
				return result;
			}
			catch (Exception ex)
			{
				// The state array lets AddState receive every local of this method in a single
				// call.
				object[] state = AssistantServiceDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1168));
				state[PcitureOptionsClientLayout.ReadInt32(1172)] = fileName;
				state[PcitureOptionsClientLayout.ReadInt32(1176)] = lines;
				state[PcitureOptionsClientLayout.ReadInt32(1180)] = errors;
				state[PcitureOptionsClientLayout.ReadInt32(1184)] = result;
				state[PcitureOptionsClientLayout.ReadInt32(1188)] = enumerator;
				state[PcitureOptionsClientLayout.ReadInt32(1192)] = line;
				state[PcitureOptionsClientLayout.ReadInt32(1196)] = parts;
				state[PcitureOptionsClientLayout.ReadInt32(1200)] = propertyName;
				state[PcitureOptionsClientLayout.ReadInt32(1204)] = value;
				state[PcitureOptionsClientLayout.ReadInt32(1208)] = intValue;
				state[PcitureOptionsClientLayout.ReadInt32(1212)] = index;
				ComponentTypeClientLayout.AddState(ex, state);
				throw;
			}
		}

		/// <summary>
		/// Returns the file's lines in order, collecting them until the reader returns null.
		/// </summary>
		private static List<string> ReadFileLines(string fileName)
		{
			string text = default;
			List<string> result = default;
			StreamReader streamReader = default;
			try
			{
				result = ActionContextClientLayout.IncreaseReference();
				streamReader = TemplateContextClientLayout.IncreaseReference(fileName);
				try
				{
					while ((text = DialogResolverClientLayout.IncreaseReference(streamReader)) != null)
					{
						DatabaseLoaderClientLayout.IncreaseReference(result, text);
					}
					// This is reached only after a complete read. The finally below still runs
					// when reading throws.
					TextFileClientLayout.IncreaseReference(streamReader);
				}
				finally
				{
					// The null check covers the case where the reader was never created because
					// opening the file threw.
					if (streamReader != null)
					{
						ToolbarCollectionClientLayout.IncreaseReference(streamReader);
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, fileName, text, result, streamReader);
				throw;
			}
		}

		/// <summary>
		/// Same line collection as ReadFileLines, but over a StringReader on content, so no file is
		/// opened.
		/// </summary>
		private static List<string> ReadStringLines(string content)
		{
			string text = default;
			List<string> result = default;
			StringReader stringReader = default;
			try
			{
				result = ActionContextClientLayout.IncreaseReference();
				stringReader = PageHelperClientLayout.IncreaseReference(content);
				try
				{
					while ((text = DialogResolverClientLayout.IncreaseReference(stringReader)) != null)
					{
						DatabaseLoaderClientLayout.IncreaseReference(result, text);
					}
					TextFileClientLayout.IncreaseReference(stringReader);
				}
				finally
				{
					if (stringReader != null)
					{
						ToolbarCollectionClientLayout.IncreaseReference(stringReader);
					}
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, content, text, result, stringReader);
				throw;
			}
		}

		/// <summary>
		/// Extension method on string, called here in static form. Depending on how many separators
		/// the address has, it returns the whole address, one split part, or the span between two
		/// markers.
		/// </summary>
		private static string GetHostName(this string address)
		{
			int separatorCount = default;
			int start = default, end = default;
			try
			{
				char[] separators = ControlSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1216));
				separators[PcitureOptionsClientLayout.ReadInt32(1220)] = (char)PcitureOptionsClientLayout.ReadInt32(1224);
				// separatorCount is the number of split parts minus option 1228.
				separatorCount = (int)ControlInfoDeploymentOptions.IncreaseReference(IconResolverClientLayout.IncreaseReference(address, separators)) - PcitureOptionsClientLayout.ReadInt32(1228);
				// With no separator the whole address is the host.
				if (separatorCount == 0)
				{
					return address;
				}
				// For the single expected count, the address is split on the first character of
				// string resource 4017, and the part at option index 1248 is returned.
				if (separatorCount == PcitureOptionsClientLayout.ReadInt32(1232))
				{
					char[] portSeparators = ControlSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1236));
					portSeparators[PcitureOptionsClientLayout.ReadInt32(1240)] = PaneTokenClientLayout.IncreaseReference(StringResourceTable.GetString(4017))[PcitureOptionsClientLayout.ReadInt32(1244)];
					return IconResolverClientLayout.IncreaseReference(address, portSeparators)[PcitureOptionsClientLayout.ReadInt32(1248)];
				}
				// Other counts are handled only when the address matches string resource 4152.
				// Otherwise the address is returned unchanged.
				if (SolutionTreeClientLayout.IncreaseReference(address, StringResourceTable.GetString(4152)))
				{
					start = MenuServiceClientLayout.IncreaseReference(address, StringResourceTable.GetString(4157), (StringComparison)PcitureOptionsClientLayout.ReadInt32(1252));
					end = MenuServiceClientLayout.IncreaseReference(address, StringResourceTable.GetString(4160), (StringComparison)PcitureOptionsClientLayout.ReadInt32(1256));
					// Both marker positions must exceed their option thresholds; otherwise the
					// full address is returned. The start and length passed on are derived from
					// the two positions and option offsets.
					if (start > PcitureOptionsClientLayout.ReadInt32(1260) && end > PcitureOptionsClientLayout.ReadInt32(1264))
					{
						return ContextDesignerClientLayout.IncreaseReference(address, start + PcitureOptionsClientLayout.ReadInt32(1268), end - start - PcitureOptionsClientLayout.ReadInt32(1272));
					}
					return address;
				}
				return address;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, address, separatorCount, start, end);
				throw;
			}
		}

		/// <summary>
		/// Mirrors GetHostName's cases but returns a port. Every case that cannot produce a number
		/// falls back to defaultPort, which is -1 when the caller omits it.
		/// </summary>
		private static int GetPort(this string address, int defaultPort = -1)
		{
			int separatorCount = default;
			int port = default, bracketPort = default;
			try
			{
				char[] separators = ControlSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1276));
				separators[PcitureOptionsClientLayout.ReadInt32(1280)] = (char)PcitureOptionsClientLayout.ReadInt32(1284);
				separatorCount = (int)ControlInfoDeploymentOptions.IncreaseReference(IconResolverClientLayout.IncreaseReference(address, separators)) - PcitureOptionsClientLayout.ReadInt32(1288);
				if (separatorCount == 0)
				{
					return defaultPort;
				}
				// With the single expected count, the part at option index 1308 must parse as an
				// integer, or defaultPort is returned.
				if (separatorCount == PcitureOptionsClientLayout.ReadInt32(1292))
				{
					char[] portSeparators = ControlSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1296));
					portSeparators[PcitureOptionsClientLayout.ReadInt32(1300)] = PaneTokenClientLayout.IncreaseReference(StringResourceTable.GetString(4017))[PcitureOptionsClientLayout.ReadInt32(1304)];
					if (PluginCollectionClientLayout.IncreaseReference(IconResolverClientLayout.IncreaseReference(address, portSeparators)[PcitureOptionsClientLayout.ReadInt32(1308)], ref port))
					{
						return port;
					}
					return defaultPort;
				}
				// The bracket case splits on string resource 4152 with the given
				// StringSplitOptions and parses the part at option index 1324. A non-numeric part
				// gives defaultPort.
				if (SolutionTreeClientLayout.IncreaseReference(address, StringResourceTable.GetString(4152)))
				{
					string[] bracketSeparators = FormSiteDeploymentOptions.IncreaseReference(PcitureOptionsClientLayout.ReadInt32(1312));
					bracketSeparators[PcitureOptionsClientLayout.ReadInt32(1316)] = StringResourceTable.GetString(4152);
					if (PluginCollectionClientLayout.IncreaseReference(SelectionQueueClientLayout.IncreaseReference(address, bracketSeparators, (StringSplitOptions)PcitureOptionsClientLayout.ReadInt32(1320))[PcitureOptionsClientLayout.ReadInt32(1324)], ref bracketPort))
					{
						return bracketPort;
					}
					return defaultPort;
				}
				return defaultPort;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, address, defaultPort, separatorCount, port, bracketPort);
				throw;
			}
		}
	}
}
