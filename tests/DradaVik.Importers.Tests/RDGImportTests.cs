using System.IO;
using System.Linq;
using DradaVik.Importers.RDG;
using RoyalDocumentLibrary;
using Xunit;

namespace DradaVik.Importers.Tests
{
	public class RDGImportTests
	{
		/// <summary>
		/// This field hides System.IO.File inside the class, which is why the rejection test spells
		/// out System.IO.File.
		/// </summary>
		private static readonly string File = Path.Combine("Data", "servers.rdg");

		private static T Child<T>(RoyalFolder folder, string name) where T : RoyalBase =>
			(T)folder.GetChildren(false, ObjectScopes.All).Single(x => x.Name == name);

		[Fact]
		public void ImportsTheFileIntoANewDocument()
		{
			var store = new RoyalStore();

			var document = RDGImport.ImportRDGFile(store, File);

			Assert.Equal("Sample Servers", document.Name);
			Assert.Equal("RDG import sample", document.Description);
			Assert.Equal(File, document.FileName);
			// The counts are static, so they describe the most recent import run in this process.
			Assert.Equal(3, RDGImport.ImportedFolderCount);
			Assert.Equal(5, RDGImport.ImportedConnectionCount);
			// The import keeps the file's order, with the Credentials folder ahead of the groups
			// and connections.
			Assert.Equal(new[] { "Credentials", "Web", "Db", "Jump host" }, document.GetChildren(false, ObjectScopes.All).Select(x => x.Name));
			Assert.Equal(@"CONTOSO\admin", Child<RoyalCredential>(Child<RoyalFolder>(document, "Credentials"), "DomainAdmin").UserName);

			var web = Child<RoyalFolder>(document, "Web");
			Assert.Equal("Web tier", web.Description);
			var frontend = Child<RoyalFolder>(web, "Frontend");

			// Own settings.
			var fe02 = Child<RoyalRDSConnection>(frontend, "fe02");
			Assert.Equal("fe02.contoso.com", fe02.URI);
			Assert.Equal(@"WEB\feuser", fe02.CredentialUsername);
			Assert.Equal("fepass", fe02.CredentialPassword);
			Assert.True(fe02.ConnectToAdministerOrConsole);
			Assert.Equal(3390, fe02.RDPPort);
			Assert.Equal(@"C:\Tools\app.exe", fe02.StartProgram);
			Assert.Equal(1, fe02.ResizeMode);
			// fe02 sets its own screen mode, so the Web group's 1280 width does not reach it.
			Assert.Equal(0, fe02.DesktopWidth);
			Assert.Equal(32, fe02.ColorDepth);
			Assert.Equal(2, fe02.AudioRedirectionMode);
			Assert.True(fe02.AudioCaptureRedirection && fe02.RedirectDrives && fe02.RedirectPorts && fe02.RedirectSmartCards);
			Assert.False(fe02.RedirectClipboard || fe02.RedirectPrinters);
			// fe02's own security level 0 overrides the 1 that fe01 gets from Frontend.
			Assert.Equal(0, fe02.AuthenticationLevel);

			var web01 = Child<RoyalRDSConnection>(web, "Web 01");
			Assert.Equal(1, web01.GatewayUsageMethod);
			Assert.Equal("gw2.contoso.com", web01.GatewayHostName);
			Assert.Equal(1, web01.GatewayCredentialsMode);
		}

		[Fact]
		public void SettingsComeFromTheNearestGroupOrTheFile()
		{
			var document = RDGImport.ImportRDGFile(new RoyalStore(), File);

			// fe01 inherits logon and local resources from the file, gateway and screen from Web, security from Frontend.
			var fe01 = Child<RoyalRDSConnection>(Child<RoyalFolder>(Child<RoyalFolder>(document, "Web"), "Frontend"), "fe01");
			Assert.Equal(4, fe01.CredentialMode);
			Assert.Equal("DomainAdmin", fe01.CredentialName);
			Assert.Equal(0, fe01.GatewayUsageMethod);
			Assert.Equal(1280, fe01.DesktopWidth);
			Assert.Equal(1024, fe01.DesktopHeight);
			Assert.Equal(16, fe01.ColorDepth);
			Assert.True(fe01.RedirectClipboard && fe01.RedirectPrinters);
			Assert.Equal(1, fe01.AuthenticationLevel);

			// db01 has no display name, so it is named after its host; its password is not stored as clear text.
			var db01 = Child<RoyalRDSConnection>(Child<RoyalFolder>(document, "Db"), "db01.contoso.com");
			Assert.Equal(@"CONTOSO\dbadmin", db01.CredentialUsername);
			// A password that is not stored as clear text comes through as an empty string, not
			// null.
			Assert.Equal("", db01.CredentialPassword);
			Assert.Equal(2, db01.GatewayUsageMethod);
			Assert.Equal(2, db01.GatewayCredentialsMode);
			Assert.Equal(@"CONTOSO\gwuser", db01.GatewayUserName);
			Assert.Equal("gwpass", db01.GatewayPassword);
			Assert.Equal(1024, db01.DesktopWidth);
			Assert.Equal(2, db01.AuthenticationLevel);
		}

		[Fact]
		public void ImportsIntoAnExistingFolder()
		{
			var folder = new RoyalFolder(new RoyalStore()) { Name = "Target" };
			// The folder is placed under a document first, so that its Document resolves through
			// Parent when objects are created.
			new RoyalDocument(folder.Store, true, false, false).AddChild(folder, System.Guid.Empty, false, false);

			RDGImport.ImportRDGFile(folder, File);

			// Importing into an existing folder keeps that folder's name. The file's name and its
			// top-level entries only fill it.
			Assert.Equal("Target", folder.Name);
			Assert.Equal(new[] { "Credentials", "Web", "Db", "Jump host" }, folder.GetChildren(false, ObjectScopes.All).Select(x => x.Name));
		}

		[Fact]
		public void RejectsAFileThatIsNotAnRDGFile()
		{
			var path = Path.GetTempFileName();
			System.IO.File.WriteAllText(path, "<Connections />");
			var store = new RoyalStore();

			Assert.Throws<InvalidDataException>(() => RDGImport.ImportRDGFile(store, path));
			// A rejected file must leave no document behind in the store.
			Assert.Empty(store.Documents);
		}
	}
}
