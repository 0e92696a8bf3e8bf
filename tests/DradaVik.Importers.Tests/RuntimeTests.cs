using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DradaVik.Importers.mRemote;
using RoyalDocumentLibrary;
using Xunit;

namespace DradaVik.Importers.Tests
{
	// Shares mRemoteImportManager's static state with the mRemote tests.
	[Collection("mRemote")]
	public class RuntimeTests
	{
		private static readonly byte[] Payload = Encoding.UTF8.GetBytes("the decoded resource bytes");

		/// <summary>
		/// Three zero bytes, then the flag byte, then the body. Only the flag differs between the
		/// kinds of resource.
		/// </summary>
		private static MemoryStream Resource(byte flag, params byte[] body) =>
			new MemoryStream(new byte[] { 0, 0, 0, flag }.Concat(body).ToArray());

		[Fact]
		public void TablesLoadFromTheBuiltLibrary()
		{
			Assert.Equal("Connections", StringResourceTable.GetString(2065));
			Assert.Equal("One or more settings of this RDP file could not be imported:\r\n{0}", StringResourceTable.GetString(4020));
			Assert.Equal("", StringResourceTable.GetString(20655));
			Assert.Equal(24, PcitureOptionsClientLayout.ReadInt32(764));
			Assert.Equal((int)RoyalLogEntry.Severities.Warning, PcitureOptionsClientLayout.ReadInt32(1164));
		}

		[Fact]
		public void DecodesAPlainResource()
		{
			Assert.Equal(Payload, DialogDesignerClientLayout.Decode(97L, Resource(0xFF, Payload)));
		}

		[Fact]
		public void DecodesACompressedResource()
		{
			var compressed = new MemoryStream();
			// leaveOpen keeps the memory stream usable after the deflate stream is disposed.
			// Disposing writes the final compressed block.
			using (var deflate = new DeflateStream(compressed, CompressionMode.Compress, true))
			{
				deflate.Write(Payload, 0, Payload.Length);
			}

			Assert.Equal(Payload, DialogDesignerClientLayout.Decode(97L, Resource(0xF7, compressed.ToArray())));
		}

		[Fact]
		public void DecodesAnEncryptedResource()
		{
			// The first 8 bytes are the IV, the next 8 the key.
			var iv = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
			var key = new byte[] { 9, 10, 11, 12, 13, 14, 15, 16 };
			var des = new DESCryptoServiceProvider { IV = iv, Key = key };
			// The provider's default CBC mode and PKCS7 padding are used.
			var cipher = des.CreateEncryptor().TransformFinalBlock(Payload, 0, Payload.Length);

			Assert.Equal(Payload, DialogDesignerClientLayout.Decode(97L, Resource(0xFD, iv.Concat(key).Concat(cipher).ToArray())));
		}

		[Fact]
		public void AFailingCallKeepsItsStateOnTheRethrownException()
		{
			var store = new RoyalStore();

			var error = Assert.Throws<FileNotFoundException>(() => mRemoteImportManager.Import("missing.xml", store));

			// The state holds one entry per call level on the failing path. Each entry lists that
			// call's arguments.
			var state = ComponentTypeClientLayout.GetState(error);
			Assert.Equal(2, state.Count);
			// The trailing null is the target folder left out of the call.
			Assert.StartsWith("missing.xml, " + store + ", null", state[0]);
			Assert.Equal("missing.xml, " + store, state[1]);
		}
	}
}
