/*
 * Builds the column-to-property mappings for importing CSV rows as Royal objects, then applies
 * them. GetPropertyNames and the Type overload of GetDefaultMappings join a shared base list with
 * one per-type list, chosen by exact Type equality. The configuration overload then adds a
 * §column§ mapping for each CSV column title that matches one of those names. ImportCSV turns each
 * non-empty row into a new object under the configuration's parent folder, seeds the row's cells
 * as tokens keyed by column title, and resolves each mapping's template into a property value. A
 * mapping to "Type" is instead split into a folder path, found or created below the parent, and
 * the object is moved into its deepest folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RoyalCommon;
using RoyalCommon.Utils;
using RoyalDocumentLibrary;
using RoyalDocumentLibrary.Extensions;
using RoyalDocumentLibrary.Utils;

namespace DradaVik.Importers.CSV
{
	/// <summary>
	/// Every member is static and the tables are shared readonly state. The methods return new
	/// lists on each call, but the mapping entries in those lists are the same objects held by the
	/// default tables.
	/// </summary>
	public static class CSVImportManager
	{

		#region Property Names

		/// <summary>
		/// Names offered for every object type. GetPropertyNames always puts these first, followed
		/// by the names of the matched type.
		/// </summary>
		static readonly string[] RoyalDocumentPropertyNames = new string[]
		{
			"Name",
			"Description",
			"Type",
			"Category",
			"CommandOutput",
			"ExecutionFrequency",
			"IsEnabled",
			"IsManual",
			"IsOneTimeOnly",
			"IsRepeating",
			"SessionID",
			"PreviousSessions",
			"RemarkCount",
			"MessageSet",
			"ID",
			"ExecutionSyncObjectLength",
			"ChildCount",
			"SchemaVersion",
			"ContainerCount",
			"ContainerEnabled",
			"ContainerLength",
			"Path",
			"PathCount",
		};

		/// <summary>
		/// Each type-specific list is picked by one branch of the type dispatch. The same name can
		/// sit in several of these lists, because only one of them is appended per call.
		/// </summary>
		static readonly string[] RoyalCredentialPropertyNames = new string[]
		{
			"Username",
			"Password",
			"Domain",
			"Format",
		};

		static readonly string[] RoyalCredentialFolderPropertyNames = new string[]
		{
			"Status",
			"DueDate",
			"Priority",
			"Command",
		};

		static readonly string[] RoyalConnectionFolderPropertyNames = new string[]
		{
			"Command",
			"Arguments",
		};

		static readonly string[] RoyalObjectGroupPropertyNames = new string[]
		{
			"URL",
			"Protocol",
			"Port",
			"Width",
			"Height",
			"ColorDepth",
			"Resolution",
			"Fullscreen",
			"ProxyHost",
			"ProxyPort",
			"ProxyUsername",
			"ProxyPassword",
		};

		static readonly string[] RoyalReportFolderPropertyNames = new string[]
		{
			"URL",
			"Note",
			"Port",
			"KeyFile",
			"Passphrase",
			"Terminal",
			"Encoding",
			"Timeout",
			"ProxyHost",
			"ProxyPort",
			"ProxyUsername",
			"ProxyPassword",
		};

		static readonly string[] RoyalCSVDocumentEditorPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalReportEditorPropertyNames = new string[]
		{
			"URL",
			"Note",
			"Port",
			"Domain",
			"Format",
		};

		static readonly string[] RoyalChartEditorPropertyNames = new string[]
		{
			"URL",
			"Note",
			"Application",
			"CommandLine",
			"WorkingDirectory",
			"RunElevated",
			"WindowStyle",
			"UseShellExecute",
			"StartMinimized",
		};

		static readonly string[] RoyalSSHKeyManagerPropertyNames = new string[]
		{
			"Keys",
			"DueDate",
			"Priority",
		};

		static readonly string[] RoyalPasswordHistoryManagerPropertyNames = new string[]
		{
			"URL",
			"RemoteUsername",
			"RemotePassword",
			"RemoteDirectory",
			"LocalDirectory",
			"TransferMode",
			"Passive",
			"Encryption",
			"ServerType",
		};

		static readonly string[] RoyalWebSitePropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalPortScanPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalTerminalConnectionPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalVNCConnectionPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalTeamViewerConnectionPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalExternalApplicationConnectionPropertyNames = new string[]
		{
			"URL",
		};

		static readonly string[] RoyalFileTransferConnectionPropertyNames = new string[]
		{
			"URL",
			"Note",
		};

		#endregion

		#region Default Mappings

		/// <summary>
		/// A default mapping pairs a property name with a template. "§Name§" resolves to the cell
		/// under the column titled Name once ImportCSV seeds the row tokens. This entry is included
		/// for every type.
		/// </summary>
		static readonly List<CSVImportMapping> RoyalDocumentPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("Name", "§Name§"),
		};

		/// <summary>
		/// An empty list means the type gets no defaults beyond the shared Name mapping.
		/// </summary>
		static readonly List<CSVImportMapping> RoyalCredentialPropertyNameMappings = new List<CSVImportMapping>();

		static readonly List<CSVImportMapping> RoyalCredentialFolderPropertyNameMappings = new List<CSVImportMapping>();

		static readonly List<CSVImportMapping> RoyalConnectionFolderPropertyNameMappings = new List<CSVImportMapping>();

		static readonly List<CSVImportMapping> RoyalObjectGroupPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalReportFolderPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalCSVDocumentEditorPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalReportEditorPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalChartEditorPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalSSHKeyManagerPropertyNameMappings = new List<CSVImportMapping>();

		static readonly List<CSVImportMapping> RoyalPasswordHistoryManagerPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalWebSitePropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalPortScanPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalTerminalConnectionPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalVNCConnectionPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalTeamViewerConnectionPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalExternalApplicationConnectionPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		static readonly List<CSVImportMapping> RoyalFileTransferConnectionPropertyNameMappings = new List<CSVImportMapping>
		{
			new CSVImportMapping("URL", "§URL§"),
		};

		#endregion

		#region Methods

		/// <summary>
		/// Returns the base names followed by the list for royalType, matched with ==. A subclass
		/// of a listed type, or any unlisted type, gets only the base names. For RoyalWebSite the
		/// result is the 23 base names plus "URL", 24 in all.
		/// </summary>
		public static List<string> GetPropertyNames(Type royalType)
		{
			var propertyNames = new List<string>();

			propertyNames.AddRange(RoyalDocumentPropertyNames);

			if (royalType == typeof(RoyalCredential))
			{
				propertyNames.AddRange(RoyalCredentialPropertyNames);
			}
			else if (royalType == typeof(RoyalCredentialFolder))
			{
				propertyNames.AddRange(RoyalCredentialFolderPropertyNames);
			}
			else if (royalType == typeof(RoyalConnectionFolder))
			{
				propertyNames.AddRange(RoyalConnectionFolderPropertyNames);
			}
			else if (royalType == typeof(RoyalObjectGroup))
			{
				propertyNames.AddRange(RoyalObjectGroupPropertyNames);
			}
			else if (royalType == typeof(RoyalReportFolder))
			{
				propertyNames.AddRange(RoyalReportFolderPropertyNames);
			}
			else if (royalType == typeof(RoyalCSVDocumentEditor))
			{
				propertyNames.AddRange(RoyalCSVDocumentEditorPropertyNames);
			}
			else if (royalType == typeof(RoyalReportEditor))
			{
				propertyNames.AddRange(RoyalReportEditorPropertyNames);
			}
			else if (royalType == typeof(RoyalChartEditor))
			{
				propertyNames.AddRange(RoyalChartEditorPropertyNames);
			}
			else if (royalType == typeof(RoyalSSHKeyManager))
			{
				propertyNames.AddRange(RoyalSSHKeyManagerPropertyNames);
			}
			else if (royalType == typeof(RoyalPasswordHistoryManager))
			{
				propertyNames.AddRange(RoyalPasswordHistoryManagerPropertyNames);
			}
			else if (royalType == typeof(RoyalWebSite))
			{
				propertyNames.AddRange(RoyalWebSitePropertyNames);
			}
			else if (royalType == typeof(RoyalPortScan))
			{
				propertyNames.AddRange(RoyalPortScanPropertyNames);
			}
			else if (royalType == typeof(RoyalTerminalConnection))
			{
				propertyNames.AddRange(RoyalTerminalConnectionPropertyNames);
			}
			else if (royalType == typeof(RoyalVNCConnection))
			{
				propertyNames.AddRange(RoyalVNCConnectionPropertyNames);
			}
			else if (royalType == typeof(RoyalTeamViewerConnection))
			{
				propertyNames.AddRange(RoyalTeamViewerConnectionPropertyNames);
			}
			else if (royalType == typeof(RoyalExternalApplicationConnection))
			{
				propertyNames.AddRange(RoyalExternalApplicationConnectionPropertyNames);
			}
			else if (royalType == typeof(RoyalFileTransferConnection))
			{
				propertyNames.AddRange(RoyalFileTransferConnectionPropertyNames);
			}

			return propertyNames;
		}

		#endregion

		#region Default Mappings

		/// <summary>
		/// Starts from the type's built-in defaults, then adds a mapping for each CSV column title
		/// that equals a known property name, ignoring case. The added template uses the property's
		/// own spelling, so a column titled "port" on a RoyalObjectGroup yields ("Port", "§Port§").
		/// </summary>
		public static List<CSVImportMapping> GetDefaultMappings(CSVImportConfiguration importConfiguration)
		{
			var importMappings = new List<CSVImportMapping>();

			// Well Known Property Names
			importMappings.AddRange(GetDefaultMappings(importConfiguration.ObjectType));

			var propertyNames = GetPropertyNames(importConfiguration.ObjectType);

			// The outer loop walks the header row in column order, so added mappings follow the
			// defaults in CSV column order.
			foreach (var csvColumn in importConfiguration.CSVFile.ColumnTitles.Cells)
			{
				var csvColumnName = csvColumn.Value;

				foreach (string propertyName in propertyNames)
				{
					// The duplicate check compares RoyalPropertyName with the list spelling,
					// case-sensitively. So a property already covered by a default (URL on most
					// types) or by an earlier column is not added twice. With columns "Port" and
					// then "PORT", both match "Port", and only the first adds a mapping.
					if (string.Equals(csvColumnName, propertyName, StringComparison.OrdinalIgnoreCase))
					{
						// Add if not already in mappings
						if (importMappings.Find(_ => _.RoyalPropertyName == propertyName) == null)
						{
							importMappings.Add(new CSVImportMapping(propertyName, string.Format("§{0}§", propertyName)));
						}
					}
				}
			}

			return importMappings;
		}

		/// <summary>
		/// Uses the same type dispatch as GetPropertyNames and returns the shared Name mapping plus
		/// the type's own defaults. An unlisted type gets only the Name mapping.
		/// </summary>
		public static List<CSVImportMapping> GetDefaultMappings(Type royalType)
		{
			var propertyMappings = new List<CSVImportMapping>();

			propertyMappings.AddRange(RoyalDocumentPropertyNameMappings);

			if (royalType == typeof(RoyalCredential))
			{
				propertyMappings.AddRange(RoyalCredentialPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalCredentialFolder))
			{
				propertyMappings.AddRange(RoyalCredentialFolderPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalConnectionFolder))
			{
				propertyMappings.AddRange(RoyalConnectionFolderPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalObjectGroup))
			{
				propertyMappings.AddRange(RoyalObjectGroupPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalReportFolder))
			{
				propertyMappings.AddRange(RoyalReportFolderPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalCSVDocumentEditor))
			{
				propertyMappings.AddRange(RoyalCSVDocumentEditorPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalReportEditor))
			{
				propertyMappings.AddRange(RoyalReportEditorPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalChartEditor))
			{
				propertyMappings.AddRange(RoyalChartEditorPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalSSHKeyManager))
			{
				propertyMappings.AddRange(RoyalSSHKeyManagerPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalPasswordHistoryManager))
			{
				propertyMappings.AddRange(RoyalPasswordHistoryManagerPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalWebSite))
			{
				propertyMappings.AddRange(RoyalWebSitePropertyNameMappings);
			}
			else if (royalType == typeof(RoyalPortScan))
			{
				propertyMappings.AddRange(RoyalPortScanPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalTerminalConnection))
			{
				propertyMappings.AddRange(RoyalTerminalConnectionPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalVNCConnection))
			{
				propertyMappings.AddRange(RoyalVNCConnectionPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalTeamViewerConnection))
			{
				propertyMappings.AddRange(RoyalTeamViewerConnectionPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalExternalApplicationConnection))
			{
				propertyMappings.AddRange(RoyalExternalApplicationConnectionPropertyNameMappings);
			}
			else if (royalType == typeof(RoyalFileTransferConnection))
			{
				propertyMappings.AddRange(RoyalFileTransferConnectionPropertyNameMappings);
			}

			return propertyMappings;
		}

		#endregion

		#region Import

		/// <summary>
		/// Returns the created objects in row order. Each object is added to the parent folder and
		/// to the result before any property is set, so a row whose mappings later fail still
		/// leaves its object in the folder and in the returned list.
		/// </summary>
		public static List<RoyalBase> ImportCSV(CSVImportConfiguration importConfiguration, RoyalLogStoreBase logStore)
		{
			// Variables

			var royalTypeName = importConfiguration.ObjectType.Name;
			var destinationFolder = importConfiguration.ParentFolder;
			// The parent folder's store creates each row object and also performs the moves for
			// "Type" mappings.
			var store = destinationFolder.Store;
			var columnTitles = importConfiguration.CSVFile.ColumnTitles;
			var importedObjects = new List<RoyalBase>();

			// Each row runs in its own try. An error on one row is logged at Error severity and
			// the next row still runs.
			foreach (var dataRow in importConfiguration.CSVFile.Rows)
			{
				try
				{
					// No CSV Data

					if (dataRow.IsEmpty)
					{
						// Rows flagged empty create no object and add nothing to the result.
						continue;
					}

					// Create Object

					var royalObject = store.CreateObjectOfType(royalTypeName, false);

					destinationFolder.AddChild(royalObject, Guid.Empty, false, false);
					importedObjects.Add(royalObject);

					// Import Data

					var tokenInfoTypes = new List<TokenInfoType>();
					// Cells are paired with titles by position, so the nth cell becomes the token
					// named by the nth column title.
					var propertyMappingIndex = 0;

					// Take caps the cells at the number of titles. Extra cells past the header are
					// dropped, and a shorter row seeds fewer tokens. With titles Name and URL and
					// cells "web1", "host1", "extra", the tokens are Name=web1 and URL=host1.
					foreach (var singleRowValue in dataRow.Cells.Take(columnTitles.Cells.Count))
					{
						var propertyName = columnTitles.Cells[propertyMappingIndex].Value;
						var propertyValue = singleRowValue.Value;

						// Each token is keyed by the column title, which is the name the §Title§
						// templates refer to.
						tokenInfoTypes.Add(new TokenInfoType(propertyName, propertyValue, ""));

						propertyMappingIndex = propertyMappingIndex + 1;
					}

					// Import Mappings

					foreach (var importMapping in importConfiguration.Mappings)
					{
						// Each mapping runs in its own try. A failure is logged as a Warning and
						// the remaining mappings still apply to the same object.
						try
						{
							// A fresh resolver is built and seeded for every mapping. The '§'
							// delimiter matches the templates built in GetDefaultMappings.
							var tokenResolver = new TokenResolver('§');

							tokenResolver.SeedTokenInfoTypes(tokenInfoTypes);

							// CSVColumnName holds a template rather than a bare column name. For
							// example, "§Name§" with the token Name=web1 resolves to "web1".
							var resolvedPropertyValue = tokenResolver.ResolveTokens(importMapping.CSVColumnName);

							// Special Cases

							if (string.Equals(importMapping.RoyalPropertyName, "Type", StringComparison.OrdinalIgnoreCase))
							{
								// A "Type" mapping (any case) is not written as a property. Its
								// resolved value is read as a folder path under the destination.
								// With PathSeparator "/", the value "Servers/Linux" gives the
								// names ["Servers", "Linux"].
								var folderNames = GetFoldersOfType(resolvedPropertyValue, importConfiguration.PathSeparator);
								var importFolders = GetFoldersOfType(destinationFolder, folderNames);

								if (importFolders != null && importFolders.Count > 0)
								{
									// The object is moved into the deepest folder of the chain. An
									// empty chain leaves it where it was added.
									var lastFolder = importFolders.LastOrDefault();

									if (lastFolder != null)
									{
										store.MoveObjects(new RoyalBase[] { royalObject }, lastFolder, Guid.Empty, Guid.Empty);
									}
								}

								// The continue skips the property assignment below for this
								// mapping only; later mappings still run.
								continue;
							}

							// Simple Property

							royalObject.SetProperty(importMapping.RoyalPropertyName, resolvedPropertyValue);
						}
						catch (Exception ex)
						{
							logStore.AddEntry("There was a problem importing a mapping.", RoyalLogEntry.Severities.Warning, "", string.Empty, ex);
						}
					}
				}
				catch (Exception ex)
				{
					logStore.AddEntry("There was a problem importing a row.", RoyalLogEntry.Severities.Error, "", string.Empty, ex);
				}
			}

			return importedObjects;
		}

		/// <summary>
		/// Splits with StringSplitOptions.None, so empty segments are kept as folder names. "A//B"
		/// gives ["A", "", "B"], and an empty value gives one empty name. A null value throws here,
		/// and the mapping-level catch logs it.
		/// </summary>
		private static string[] GetFoldersOfType(string value, string folderDelineator)
		{
			var stringSeparators = new string[] { folderDelineator };
			var folderOrder = value.Split(stringSeparators, StringSplitOptions.None);

			return folderOrder;
		}

		/// <summary>
		/// Walks down from parentFolder one name at a time, reusing parentFolder as the cursor.
		/// Each name is therefore looked up among the children of the folder chosen for the
		/// previous name. Returns the chain from top to bottom, so its last element is the deepest
		/// folder.
		/// </summary>
		private static List<RoyalFolder> GetFoldersOfType(RoyalFolder parentFolder, string[] folderNameOrder)
		{
			var royalFolders = new List<RoyalFolder>();

			for (var index = 0; index < folderNameOrder.Length; index++)
			{
				var folderName = folderNameOrder[index];

				// Match Case Sensitive

				RoyalFolder folder = null;

				// Only a RoyalFolder whose name matches exactly (ordinal, case-sensitive) and that
				// is a container accepting children is reused. The first such child wins. A
				// same-named folder that fails these checks does not prevent a new one from being
				// created beside it.
				foreach (var singleFolder in parentFolder.GetChildren(createGroupObjects: false, scope: RoyalDocumentLibrary.ObjectScopes.All))
				{
					var royalFolder = singleFolder as RoyalFolder;

					if (royalFolder != null && string.Equals(royalFolder.Name, folderName, StringComparison.Ordinal))
					{
						if (royalFolder.IsContainer && royalFolder.CanAddChildren)
						{
							folder = royalFolder;

							break;
						}
					}
				}

				// Create Folder

				if (folder == null)
				{
					// When no child qualifies, a new folder is created through the store, attached
					// to the current parent and then named. Because matching is case-sensitive,
					// "servers" and "Servers" end up as two separate folders.
					folder = parentFolder.Store.CreateObjectOfType(nameof(RoyalFolder)) as RoyalFolder;

					parentFolder.AddChild(folder, Guid.Empty, false, false);
					folder.Name = folderName;
				}

				// Set Parent

				if (folder != null)
				{
					// Advancing the cursor makes the next name search inside this folder; the
					// folder is also recorded in the returned chain.
					parentFolder = folder;

					royalFolders.Add(folder);
				}
			}

			return royalFolders;
		}

		#endregion
	}
}
