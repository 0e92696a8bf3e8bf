using System.IO;
using System.Linq;
using DradaVik.Importers.CSV;
using RoyalDocumentLibrary;
using Xunit;

namespace DradaVik.Importers.Tests
{
	public class CSVImportTests
	{
		/// <summary>
		/// RebuildCSVFile has to run after CSVFilePath is set, because the tests read CSVFile and
		/// expect it parsed from that path.
		/// </summary>
		private static CSVImportConfiguration Configuration(RoyalFolder folder = null)
		{
			var configuration = new CSVImportConfiguration
			{
				ParentFolder = folder,
				CSVFilePath = Path.Combine("Data", "servers.csv"),
				ObjectType = typeof(RoyalWebSite),
				PathSeparator = "\\",
			};
			configuration.RebuildCSVFile();
			return configuration;
		}

		[Fact]
		public void RebuildsTheCSVFileFromThePath()
		{
			var file = Configuration().CSVFile;

			Assert.Equal(new[] { "Name", "URL", "Description", "Type" }, file.ColumnTitles.Cells.Select(c => c.Value));
			Assert.Equal(4, file.Rows.Count);
			// An all-blank line is kept as a row by the parser. The import test expects 3 objects
			// from these 4 rows, so the importer has to skip it.
			Assert.True(file.Rows[1].IsEmpty);
			// The Type column holds a folder path split by the configured PathSeparator.
			Assert.Equal(@"Servers\Web", file.Rows[0].Cells[3].Value);
		}

		[Fact]
		public void MapsTheColumnsThatMatchPropertiesOfTheType()
		{
			var mappings = CSVImportManager.GetDefaultMappings(Configuration());

			Assert.Equal(new[] { "Name", "URL", "Description", "Type" }, mappings.Select(m => m.RoyalPropertyName));
			// The mapping names its column as a §-delimited token, which the token resolver
			// replaces with the row's value.
			Assert.Equal("§Description§", mappings[2].CSVColumnName);
		}

		[Fact]
		public void ImportsOneObjectPerRowIntoItsFolderPath()
		{
			var document = new RoyalDocument(new RoyalStore(), true, false, false);
			var configuration = Configuration(document);
			configuration.Mappings = CSVImportManager.GetDefaultMappings(configuration);
			// A fresh log store keeps entries from other tests out of the empty-log check.
			var log = new RoyalLogStoreBase();

			var imported = CSVImportManager.ImportCSV(configuration, log);

			Assert.Empty(log.Entries);
			Assert.Equal(new[] { "web01", "web02", "db01" }, imported.Select(o => o.Name));
			Assert.All(imported, o => Assert.IsType<RoyalWebSite>(o));
			Assert.Equal("https://web01.example.local", imported[0].GetProperty("URL"));
			Assert.Equal("Front-end web server", imported[0].Description);
			// Single shows that rows under Servers\Web and Servers\Database share one Servers
			// folder instead of each creating their own.
			var servers = (RoyalFolder)document.GetChildren(false, ObjectScopes.All).Single();
			Assert.Equal("Servers", servers.Name);
			Assert.Equal(new[] { "Web", "Database" }, servers.GetChildren(false, ObjectScopes.All).Select(f => f.Name));
			Assert.Same(imported[0].Parent, imported[1].Parent);
			Assert.Equal("Database", imported[2].Parent.Name);
		}

		[Fact]
		public void ARowWithMoreCellsThanTheHeaderIsImported()
		{
			var document = new RoyalDocument(new RoyalStore(), true, false, false);
			// No delimiter is configured, so the tab-separated text must be split on tabs by
			// RebuildCSVFile itself.
			var configuration = new CSVImportConfiguration { ParentFolder = document, CSVFilePath = Path.GetTempFileName(), ObjectType = typeof(RoyalWebSite) };
			File.WriteAllText(configuration.CSVFilePath, "Name\tURL\nweb01\thttps://web01\textra\n");
			configuration.RebuildCSVFile();
			configuration.Mappings = CSVImportManager.GetDefaultMappings(configuration);
			var log = new RoyalLogStoreBase();

			// The data row has three cells against two header columns. The extra cell must neither
			// fail the row nor write a log entry.
			var imported = CSVImportManager.ImportCSV(configuration, log);

			Assert.Empty(log.Entries);
			Assert.Equal("web01", imported.Single().Name);
			Assert.Equal("https://web01", imported[0].GetProperty("URL"));
		}

		[Fact]
		public void PropertyNamesAddTheTypesOwnList()
		{
			var names = CSVImportManager.GetPropertyNames(typeof(RoyalChartEditor));

			Assert.Contains("Name", names);
			// CommandLine is expected although the RoyalChartEditor type declares no such
			// property. The names must therefore come from a per-type list, not only from
			// reflection.
			Assert.Contains("CommandLine", names);
			Assert.DoesNotContain("CommandLine", CSVImportManager.GetPropertyNames(typeof(RoyalRDSConnection)));
		}
	}
}
