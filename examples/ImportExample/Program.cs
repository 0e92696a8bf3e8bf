// Example: imports a connection file with DradaVik.Importers into the stand-in document model (stubs/)
// and prints the imported tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradaVik.Importers.CSV;
using DradaVik.Importers.mRemote;
using DradaVik.Importers.RDG;
using DradaVik.Importers.RDM;
using DradaVik.Importers.RDP;
using RoyalDocumentLibrary;

internal static class Program
{
	private static int Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: ImportExample <mremote|rdp|rdg|csv|rdm> <file>");
			return 2;
		}
		var store = new RoyalStore();
		try
		{
			var root = Import(args[0].ToLowerInvariant(), args[1], store);
			if (root == null)
			{
				Console.WriteLine("Import cancelled.");
				return 1;
			}
			Print(root, "");
			foreach (var entry in RoyalLogStoreBase.Instance.Entries)
			{
				Console.WriteLine($"{entry.Severity}: {entry.Message}");
			}
			return 0;
		}
		catch (Exception ex)
		{
			Console.Error.WriteLine($"Import failed: {ex.Message}");
			return 1;
		}
	}

	private static RoyalFolder Import(string format, string file, RoyalStore store)
	{
		switch (format)
		{
			case "mremote":
				mRemoteImportManager.PasswordRequired += (sender, e) =>
				{
					Console.Write($"Password for {e.Message}: ");
					e.Result = Console.ReadLine();
				};
				return mRemoteImportManager.Import(file, store);
			case "rdp":
				var rdpDocument = new RoyalDocument(store, true, false, false) { Name = "RDP files" };
				RDPImportManager.Import(rdpDocument, new RDPImportSpecification { Files = new List<string> { file } });
				return rdpDocument;
			case "rdg":
				return RDGImport.ImportRDGFile(store, file);
			case "csv":
				var csvDocument = new RoyalDocument(store, true, false, false) { Name = "CSV import" };
				var configuration = new CSVImportConfiguration { ParentFolder = csvDocument, CSVFilePath = file, PathSeparator = "\\" };
				configuration.RebuildCSVFile();
				configuration.Mappings = CSVImportManager.GetDefaultMappings(configuration);
				configuration.Mappings.Add(new CSVImportMapping("URI", "§Host§"));
				configuration.Mappings.Add(new CSVImportMapping("CredentialUsername", "§User§"));
				var log = new RoyalLogStoreBase();
				CSVImportManager.ImportCSV(configuration, log);
				log.Entries.ForEach(entry => Console.WriteLine($"{entry.Severity}: {entry.Message} {entry.Exception?.Message}"));
				return csvDocument;
			case "rdm":
				return RDMImportManager.Import(store, File.ReadAllText(file));
			default:
				throw new ArgumentException($"unknown format '{format}'");
		}
	}

	// One line per folder or object: its type, name and the settings the import gave it.
	private static void Print(RoyalBase obj, string indent)
	{
		var settings = obj.GetType().GetProperties()
			.Where(p => p.DeclaringType != typeof(RoyalBase) && p.DeclaringType != typeof(RoyalFolder) && p.DeclaringType != typeof(RoyalDocument))
			.Select(p => new { p.Name, Value = p.GetValue(obj) })
			.Where(s => s.Value != null && !"".Equals(s.Value) && !false.Equals(s.Value) && !0.Equals(s.Value) && !Guid.Empty.Equals(s.Value))
			.Select(s => $"{s.Name}={(s.Value is IEnumerable list && !(s.Value is string) ? string.Join(" | ", list.Cast<object>().Select(Describe)) : s.Value)}");
		var description = string.IsNullOrEmpty(obj.Description) ? "" : $" ({obj.Description})";
		Console.WriteLine($"{indent}{obj.GetType().Name} \"{obj.Name}\"{description} {string.Join(", ", settings)}".TrimEnd());
		foreach (var child in (obj as RoyalFolder)?.GetChildren(false, ObjectScopes.All) ?? Enumerable.Empty<RoyalBase>())
		{
			Print(child, indent + "  ");
		}
	}

	private static string Describe(object element) =>
		element is RoyalPasswords.BrowserExtensions.AutoFillElement field ? $"{field.Type} {field.Value} {field.Content}".TrimEnd() : element.ToString();
}
