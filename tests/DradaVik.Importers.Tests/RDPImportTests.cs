using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DradaVik.Importers.RDP;
using RoyalDocumentLibrary;
using Xunit;

namespace DradaVik.Importers.Tests
{
	/// <summary>
	/// Tests reading .rdp files into RoyalRDSConnection objects. Problems are checked through the
	/// shared log store, not through return values.
	/// </summary>
	public class RDPImportTests
	{
		private static string WriteFile(string name, Encoding encoding, params string[] lines)
		{
			// Each file gets its own fresh folder, so a name can repeat across tests. The file
			// name becomes the connection name.
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			var path = Path.Combine(folder, name);
			// Lines are joined with CRLF and end with a trailing CRLF, as .rdp files are.
			File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", encoding);
			return path;
		}

		/// <summary>
		/// The log store is a single shared instance and keeps entries from other tests. Assertions
		/// therefore take the last matching entry instead of counting.
		/// </summary>
		private static List<RoyalLogEntry> Log => RoyalLogStoreBase.Instance.Entries;

		[Fact]
		public void ImportsEachFileAsAConnectionOfTheFolder()
		{
			// As mstsc writes them: UTF-16 with a byte-order mark.
			var typical = WriteFile("typical.rdp", Encoding.Unicode,
				"screen mode id:i:2", "desktopwidth:i:1280", "desktopheight:i:1024", "session bpp:i:24",
				"full address:s:server.example.com:3390", @"username:s:DOMAIN\user", "audiomode:i:1", "audiocapturemode:i:1",
				"redirectclipboard:i:1", "redirectprinters:i:1", "redirectcomports:i:0", "keyboardhook:i:2",
				@"drivestoredirect:s:C:\;D:\;", "redirectdrives:i:1", "disable wallpaper:i:1", "disable themes:i:0",
				"allow font smoothing:i:1", "allow desktop composition:i:0", "authentication level:i:2", "gatewayhostname:s:gw", "gatewayusagemethod:i:1",
				"gatewaycredentialssource:i:4", "", "   ");
			// UTF-8 without the UTF-16 mark, with a bracketed IPv6 address carrying a port.
			var second = WriteFile("second.rdp", Encoding.UTF8,
				"full address:s:[fe80::1]:3391", "cord label:s:My Server", "domain:s:CORP", "username:s:bob", "password:s:secret",
				"screen mode id:i:1", "desktopwidth:i:800", "desktopheight:i:600", "drivestoredirect:s:*");
			var document = new RoyalDocument(new RoyalStore(), true, false, false);

			var connections = RDPImportManager.Import(document, new RDPImportSpecification { Files = new List<string> { typical, second } });

			// The returned list is exactly the folder's new children, in the order the files were
			// given.
			Assert.Equal(connections, document.GetChildren(false, ObjectScopes.All));
			var first = (RoyalRDSConnection)connections[0];
			Assert.Equal("typical", first.Name);
			Assert.Equal("server.example.com", first.URI);
			Assert.Equal(3390, first.RDPPort);
			Assert.Equal(24, first.ColorDepth);
			// With screen mode id 2 the 1280 width is not kept. The second file, with screen mode
			// id 1, keeps 800.
			Assert.Equal(0, first.DesktopWidth);
			// A username that already holds a backslash is taken as is; no domain line is added.
			Assert.Equal(@"DOMAIN\user", first.CredentialUsername);
			Assert.Null(first.CredentialPassword);
			Assert.Equal(1, first.AudioRedirectionMode);
			Assert.True(first.RedirectAudioCapture && first.RedirectClipboard && first.RedirectPrinters);
			// Both redirectcomports 0 and keyboardhook 2 map to false.
			Assert.False(first.RedirectPorts || first.RedirectKeys);
			Assert.True(first.RedirectDrives);
			// "C:\;D:\;" keeps only the drive letters and separators, giving "C;D;". The "*" in
			// the second file gives "".
			Assert.Equal("C;D;", first.DrivesToRedirect);
			// The disable flags are inverted: disable wallpaper 1 gives false, disable themes 0
			// gives true.
			Assert.False(first.ShowDesktopBackground);
			Assert.True(first.ShowThemes && first.FontSmoothing);
			Assert.False(first.DesktopComposition);
			Assert.Equal(2, first.AuthenticationLevel);
			Assert.Equal(1, first.GatewayUsageMethod);
			Assert.Equal("gw", first.GatewayHostName);
			Assert.Equal(4, first.GatewayCredentialsSource);

			var other = (RoyalRDSConnection)connections[1];
			// cord label overrides the name taken from the file name.
			Assert.Equal("My Server", other.Name);
			Assert.Equal("fe80::1", other.URI);
			Assert.Equal(3391, other.RDPPort);
			Assert.Equal(800, other.DesktopWidth);
			Assert.Equal(600, other.DesktopHeight);
			Assert.Equal(@"CORP\bob", other.CredentialUsername);
			Assert.Equal("secret", other.CredentialPassword);
			Assert.True(other.RedirectDrives);
			Assert.Equal("", other.DrivesToRedirect);
		}

		/// <summary>
		/// The port falls back to 3389 when it is missing, not numeric or empty after the colon. An
		/// unbracketed IPv6 address is kept whole as the host.
		/// </summary>
		[Theory]
		[InlineData("host", "host", 3389)]
		[InlineData("host:abc", "host", 3389)]
		[InlineData("[::1]:", "::1", 3389)]
		[InlineData("fe80::1", "fe80::1", 3389)]
		public void AppliesTheContentOfAFileToAConnection(string address, string host, int port)
		{
			var connection = new RoyalRDSConnection();

			// This overload takes the content as a string and splits it on "\n". The name is still
			// taken from "x.rdp" without its extension.
			RDPImportManager.ApplyRdpFilePropertiesToConnection(connection, "x.rdp", $"full address:s:{address}\nsession bpp:i:16\n");

			Assert.Equal("x", connection.Name);
			Assert.Equal(host, connection.URI);
			Assert.Equal(port, connection.RDPPort);
			Assert.Equal(16, connection.ColorDepth);
		}

		[Fact]
		public void ReportsBadValuesAndUnknownKeysAndImportsTheRest()
		{
			// One unparsable value, one unknown key, one line without the key:type:value form,
			// then a valid repeat of the bad key.
			var file = WriteFile("bad.rdp", Encoding.UTF8,
				"full address:s:host", "desktopheight:i:abc", "enablecredsspsupport:i:1", "badline", "desktopheight:i:600");
			var connection = new RoyalRDSConnection();

			RDPImportManager.ApplyRdpFilePropertiesToConnection(connection, file);

			// The later valid line wins; an earlier bad value does not stop the import.
			Assert.Equal(600, connection.DesktopHeight);
			var warning = Log.Last(entry => entry.Message.Contains("desktopheight"));
			Assert.Equal(RoyalLogEntry.Severities.Warning, warning.Severity);
			// All problems of a file go into a single warning.
			Assert.StartsWith("One or more settings of this RDP file could not be imported:", warning.Message);
			Assert.Contains("'enablecredsspsupport'", warning.Message);
			// A line without separators is dropped silently and never reported.
			Assert.DoesNotContain("badline", warning.Message);
		}

		[Fact]
		public void AConnectionThatFailsIsLoggedAndTheOthersGoOn()
		{
			var file = WriteFile("one.rdp", Encoding.UTF8, "full address:s:host");
			var folder = new FailingFolder();

			var connections = RDPImportManager.Import(folder, new RDPImportSpecification { Files = new List<string> { file } });

			Assert.Empty(connections);
			var error = Log.Last(entry => entry.Severity == RoyalLogEntry.Severities.Error);
			// The error names the full path that was passed in, not just the file name.
			Assert.Equal($"Could not import the RDP file named {file}.", error.Message);
		}

		/// <summary>
		/// AddChild always throws, so every file fails at the point of adding its connection.
		/// </summary>
		private class FailingFolder : RoyalFolder
		{
			public FailingFolder() : base(new RoyalStore()) { }

			public override void AddChild(RoyalBase obj, Guid id, bool suppressEvents, bool suppressUndo) => throw new InvalidOperationException();
		}
	}
}
