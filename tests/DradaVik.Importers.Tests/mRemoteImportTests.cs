using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DradaVik.Importers.mRemote;
using RoyalDocumentLibrary;
using Xunit;

namespace DradaVik.Importers.Tests
{
	/// <summary>
	/// The PasswordRequired event is static. xUnit runs tests of one collection one at a time, so
	/// handlers cannot leak between parallel tests.
	/// </summary>
	[Collection("mRemote")]
	public class mRemoteImportTests
	{
		// mRemote's legacy scheme: AES-CBC, key = MD5 of the UTF-8 password, base64 of IV + cipher text.
		private static string Encrypt(string text, string password)
		{
			using (var aes = new RijndaelManaged())
			{
				aes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));
				// A random 16-byte IV each call, so the same text encrypts differently every time.
				// The IV is stored in front of the cipher text.
				aes.GenerateIV();
				var plain = Encoding.UTF8.GetBytes(text);
				var cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
				return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
			}
		}

		/// <summary>
		/// The Protected attribute holds the marker encrypted with the password. root lets a test
		/// write a file with a foreign root element.
		/// </summary>
		private static string WriteFile(string password, string marker, string root = "Connections")
		{
			var xml = $@"<?xml version=""1.0"" encoding=""utf-8""?>
<{root} Name=""My Connections"" ConfVersion=""2.5"" Protected=""{Encrypt(marker, password)}"">
  <Node Name=""Servers"" Type=""Container"" Descr=""server folder"">
    <Node Name=""web"" Type=""Connection"" Descr=""rdp host"" Hostname=""web.example.com"" Protocol=""RDP"" Port=""3390""
          Username=""user"" Domain=""DOM"" Password=""{Encrypt("pa$$", password)}"" UserField=""field"" MacAddress=""00:11:22:33:44:55""
          ConnectToConsole=""True"" RDPAuthenticationLevel=""AuthRequired"" Colors=""Colors24Bit"" Resolution=""Res1024x768""
          CacheBitmaps=""True"" DisplayWallpaper=""false"" DisplayThemes=""True"" RedirectKeys=""True"" RedirectDiskDrives=""True""
          RedirectPrinters=""False"" RedirectPorts=""False"" RedirectSmartCards=""True"" RedirectSound=""LeaveAtRemoteComputer"" />
    <Node Name=""Linux"" Type=""Container"" Descr="""">
      <Node Name=""shell"" Type=""Connection"" Descr="""" Hostname=""linux1"" Protocol=""SSH2"" Port=""2222"" Username=""root"" />
      <Node Name=""old"" Type=""Connection"" Descr="""" Hostname=""linux2"" Protocol=""Rlogin"" />
      <Node Name=""raw"" Type=""Connection"" Descr="""" Hostname=""linux4"" Protocol=""RAW"" />
      <Node Name=""term"" Type=""Connection"" Descr="""" Hostname=""linux3"" Protocol=""Telnet"" Port=""23"" />
    </Node>
    <Node Name=""vnc"" Type=""Connection"" Descr="""" Hostname=""vnc1"" Protocol=""VNC"" Port=""5901"" VNCColors=""Col8Bit"" VNCViewOnly=""True"" />
  </Node>
  <Node Name=""site"" Type=""Connection"" Descr=""intranet"" Hostname=""https://intra"" Protocol=""HTTPS"" />
</{root}>";
			var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			File.WriteAllText(path, xml);
			return path;
		}

		/// <summary>
		/// Single throws if the name is missing or repeated, so each lookup also checks uniqueness.
		/// </summary>
		private static T Child<T>(RoyalFolder folder, string name) where T : RoyalBase =>
			(T)folder.GetChildren(false, ObjectScopes.All).Single(x => x.Name == name);

		[Fact]
		public void PlainFileBecomesADocumentWithFoldersAndConnections()
		{
			var store = new RoyalStore();
			// With this password and the ThisIsNotProtected marker, the import succeeds with no
			// PasswordRequired handler subscribed.
			var document = mRemoteImportManager.Import(WriteFile("mR3m", "ThisIsNotProtected"), store);

			Assert.Equal("My Connections", document.Name);
			Assert.Same(document, store.Documents.Single());
			Assert.False(document.IsEncrypted);
			var servers = Child<RoyalFolder>(document, "Servers");
			Assert.Equal("server folder", servers.Description);

			var rds = Child<RoyalRDSConnection>(servers, "web");
			Assert.Equal("web.example.com", rds.URI);
			Assert.Equal(3390, rds.RDPPort);
			Assert.Equal("rdp host", rds.Description);
			Assert.Equal("field", rds.CustomField1);
			Assert.Equal("00:11:22:33:44:55", rds.MacAddress);
			Assert.Equal(@"DOM\user", rds.CredentialUsername);
			Assert.Equal("pa$$", rds.CredentialPassword);
			Assert.Equal(2, rds.CredentialMode);
			Assert.True(rds.ConnectToAdministerOrConsole);
			// AuthRequired maps to 1 and LeaveAtRemoteComputer to 1. Res1024x768 splits into width
			// and height.
			Assert.Equal(1, rds.AuthenticationLevel);
			Assert.Equal(24, rds.ColorDepth);
			Assert.Equal(1024, rds.DesktopWidth);
			Assert.Equal(768, rds.DesktopHeight);
			Assert.True(rds.BitmapCaching);
			Assert.False(rds.ShowDesktopBackground);
			Assert.True(rds.RedirectKeys && rds.RedirectDrives && rds.RedirectSmartCards);
			Assert.False(rds.RedirectPrinters || rds.RedirectPorts);
			Assert.Equal(1, rds.AudioRedirectionMode);

			var vnc = Child<RoyalVNCConnection>(servers, "vnc");
			Assert.Equal(5901, vnc.Port);
			Assert.True(vnc.Use8BitColors && vnc.ViewOnly);

			// Rlogin and RAW are not imported and are skipped; the Telnet node after them still comes in.
			var linux = Child<RoyalFolder>(servers, "Linux");
			Assert.Equal(new[] { "shell", "term" }, linux.GetChildren(false, ObjectScopes.All).Select(x => x.Name));
			Assert.Equal(2222, Child<RoyalSSHConnection>(linux, "shell").Port);
			// Telnet has no type of its own and comes in as an SSH connection with a Telnet
			// terminal type.
			Assert.Equal("Telnet", Child<RoyalSSHConnection>(linux, "term").TerminalConnectionType);

			Assert.Equal("https://intra", Child<RoyalWebConnection>(document, "site").URI);
		}

		[Fact]
		public void ImportIntoAnExistingFolderLeavesItsNameAlone()
		{
			var store = new RoyalStore();
			var target = new RoyalDocument(store, true, false, false) { Name = "Mine" };

			// Given a target, the import fills it and returns it. Top-level nodes become its
			// direct children, and the root's Name is ignored.
			var result = mRemoteImportManager.Import(WriteFile("mR3m", "ThisIsNotProtected"), store, target);

			Assert.Same(target, result);
			Assert.Equal("Mine", target.Name);
			Assert.Equal(new[] { "Servers", "site" }, target.GetChildren(false, ObjectScopes.All).Select(x => x.Name));
		}

		[Fact]
		public void ProtectedFileAsksUntilThePasswordDecryptsIt()
		{
			// The wrong answer is rejected and asked again. A third request would empty the queue
			// and make Dequeue throw.
			var answers = new Queue<string>(new[] { "wrong", "secret" });
			var asked = new List<string>();
			EventHandler<RoyalEventArgs> handler = (sender, e) => { asked.Add(e.Message); e.Result = answers.Dequeue(); };
			var file = WriteFile("secret", "ThisIsProtected");
			var store = new RoyalStore();

			// Unsubscribing in finally keeps this handler from answering prompts in later tests.
			mRemoteImportManager.PasswordRequired += handler;
			try
			{
				var document = mRemoteImportManager.Import(file, store);

				Assert.Equal(new[] { file, file }, asked);
				Assert.Equal("pa$$", Child<RoyalRDSConnection>(Child<RoyalFolder>(document, "Servers"), "web").CredentialPassword);
				Assert.Equal("secret", document.Password);
				Assert.True(document.IsEncrypted);
			}
			finally
			{
				mRemoteImportManager.PasswordRequired -= handler;
			}
		}

		[Fact]
		public void ProtectedFileWithoutAnAnswerIsCancelled()
		{
			var store = new RoyalStore();

			// With no handler there is no answer, so the import returns null and adds nothing to
			// the store.
			Assert.Null(mRemoteImportManager.Import(WriteFile("secret", "ThisIsProtected"), store));
			Assert.Empty(store.Documents);
		}

		[Fact]
		public void FileWithAnotherRootIsRejected()
		{
			var store = new RoyalStore();

			// The root element is checked before any document is added to the store.
			var error = Assert.Throws<InvalidDataException>(() => mRemoteImportManager.Import(WriteFile("mR3m", "ThisIsNotProtected", "RDCMan"), store));

			Assert.Equal("The file is not a valid mRemote connection file", error.Message);
			Assert.Empty(store.Documents);
		}
	}
}
