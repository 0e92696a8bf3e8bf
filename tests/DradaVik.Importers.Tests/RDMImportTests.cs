using System;
using System.IO;
using System.Linq;
using DradaVik.Importers.RDM;
using RoyalDocumentLibrary;
using RoyalPasswords.BrowserExtensions;
using Xunit;

namespace DradaVik.Importers.Tests
{
	public class RDMImportTests
	{
		private static T Child<T>(RoyalFolder folder, string name) where T : RoyalBase =>
			(T)folder.GetChildren(false, ObjectScopes.All).Single(x => x.Name == name);

		private static RoyalDocument Import(RoyalStore store = null) =>
			RDMImportManager.Import(store ?? new RoyalStore(), File.ReadAllText(Path.Combine("Data", "export.xml")));

		[Fact]
		public void ImportsTheExportIntoANewDocument()
		{
			var document = Import();

			Assert.Equal("Imported Connections", document.Name);
			var datacenter = Child<RoyalFolder>(document, "Datacenter");
			Assert.Equal("All datacenter hosts", datacenter.Description);
			Assert.Equal("bob", datacenter.ModifiedBy);
			Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), datacenter.Created);
			var production = Child<RoyalFolder>(datacenter, "Production");
			Assert.Equal(@"CORP\produser", production.CredentialUsername);
			Assert.False(production.IsExpanded);

			var rds = Child<RoyalRDSConnection>(production, "SRV01");
			// The URI keeps the ":3390" suffix while the same port is also set on RDPPort.
			Assert.Equal("srv01.corp.local:3390", rds.URI);
			Assert.Equal(3390, rds.RDPPort);
			Assert.Equal(@"CORP\administrator", rds.CredentialUsername);
			Assert.Equal(2, rds.CredentialMode);
			Assert.True(rds.ConsoleSession && rds.RedirectClipboard && rds.RedirectDrives && rds.RedirectSmartCards && rds.RedirectDevices);
			// ShowThemes stays on while the other experience settings are off, so each flag is
			// mapped on its own rather than as a group.
			Assert.False(rds.RedirectPorts || rds.BitmapCaching || rds.ShowDesktopBackground || rds.ShowMenuAnimations || rds.CursorBlinking);
			Assert.True(rds.ShowThemes);
			Assert.Equal(24, rds.ColorDepth);
			Assert.Equal(1, rds.AudioRedirectionMode);
			Assert.Equal(@"C:\Windows\explorer.exe", rds.AlternateShell);
			Assert.True(rds.Compression && rds.NetworkLevelAuthentication && rds.EnableSuperPan);
			Assert.Equal("tsv://MS Terminal Services Plugin.1.Farm1", rds.LoadBalanceInfo);
			Assert.Equal(1, rds.GatewayUsageMethod);
			Assert.Equal("gw.corp.local", rds.GatewayHostName);
			Assert.Equal("Corporate", rds.GatewayProfile);
			Assert.Equal(@"CORP\gwuser", rds.GatewayUserName);

			var credential = Child<RoyalCredential>(datacenter, "Linux root");
			Assert.Equal(@"LINUX\root", credential.UserName);
			Assert.Equal("S3cret!", credential.Password);
			var ssh = Child<RoyalSSHConnection>(production, "Linux01");
			Assert.Equal("linux01.corp.local", ssh.URI);
			Assert.Equal(2222, ssh.Port);
			Assert.Equal(3, ssh.CredentialMode);
			// The SSH connection refers to the credential imported in the same run through that
			// credential's new object ID.
			Assert.Equal(credential.ID, ssh.CredentialId);

			var web = Child<RoyalWebConnection>(datacenter, "Intranet");
			Assert.Equal("https://intranet.corp.local/login", web.URI);
			Assert.True(web.UseExternalBrowser);
			Assert.Equal(@"CORP\webuser", web.CredentialUsername);
			// The auto-fill elements keep the export's order, and only the last one is a button.
			Assert.Equal(new[] { "#loginForm #user", "#loginForm #domain", "#loginForm #pass", "#loginForm #submit" }, web.AutoFillElements.Select(e => e.Value));
			Assert.Equal(AutoFillMode.Button, web.AutoFillElements.Last().Type);
			// The password field gets the $EffectivePassword$ token instead of the password
			// itself.
			Assert.Equal("$EffectivePassword$", web.AutoFillElements[2].Content);

			var ilo = Child<RoyalWebConnection>(datacenter, "SRV01 iLO");
			Assert.Equal("https://srv01-ilo.corp.local", ilo.URI);
			Assert.True(ilo.SubmitAutomatically && ilo.AutoFillEnabled);
			Assert.Equal("ilo-admin", ilo.CredentialUsername);

			// An entry with no group lands directly under the document.
			var logMeIn = Child<RoyalWebConnection>(document, "Remote office");
			Assert.Equal("https://secure.logmein.com/central", logMeIn.URI);
			Assert.Equal("support@corp.example", logMeIn.CredentialUsername);
			Assert.True(logMeIn.AutoFillEnabled);
		}

		[Fact]
		public void AKnownIDIsKeptAndADuplicateGetsANewOne()
		{
			var production = Child<RoyalFolder>(Child<RoyalFolder>(Import(), "Datacenter"), "Production");

			Assert.Equal(new Guid("33333333-3333-3333-3333-333333333333"), Child<RoyalRDSConnection>(production, "SRV01").ID);
			Assert.Equal(new Guid("44444444-4444-4444-4444-444444444444"), Child<RoyalSSHConnection>(production, "Linux01").ID);
			// Linux02 carries the same ID as Linux01 in the export. Only the first keeps it, and
			// the second gets a fresh ID.
			Assert.NotEqual(new Guid("44444444-4444-4444-4444-444444444444"), Child<RoyalSSHConnection>(production, "Linux02").ID);
		}

		[Fact]
		public void AGroupWhosePathHasNoParentEntryGivesItsDetailsToItsOwnFolderOnly()
		{
			// The path Lab\Test has no entry for Lab, so Lab is created bare and only Test
			// receives the group's description.
			var document = RDMImportManager.Import(new RoyalStore(), @"<ArrayOfConnection>
  <Connection><ConnectionType>Group</ConnectionType><Group>Lab\Test</Group><Name>Test</Name><Description>test hosts</Description></Connection>
  <Connection><ConnectionType>SSHShell</ConnectionType><Group>Lab\Test</Group><Name>box</Name><Terminal><Host>box</Host></Terminal></Connection>
</ArrayOfConnection>");

			var lab = Child<RoyalFolder>(document, "Lab");
			Assert.Null(lab.Description);
			var test = Child<RoyalFolder>(lab, "Test");
			Assert.Equal("test hosts", test.Description);
			Assert.Equal("box", Child<RoyalSSHConnection>(test, "box").URI);
		}

		[Fact]
		public void RejectsXmlThatIsNotAnRDMExport()
		{
			var store = new RoyalStore();

			// A root other than ArrayOfConnection, as here, throws InvalidOperationException
			// rather than the RDG import's InvalidDataException. It must also leave no document in
			// the store.
			Assert.Throws<InvalidOperationException>(() => RDMImportManager.Import(store, "<RDCMan />"));
			Assert.Empty(store.Documents);
		}
	}
}
