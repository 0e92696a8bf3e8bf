using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;

namespace DradaVik.Importers
{
	internal sealed class DialogDesignerClientLayout
	{
		private static readonly object syncRoot;

		private static readonly int decryptedCapacity;

		private static readonly int decompressedCapacity;

		private static readonly MemoryStream decryptedStream;

		private static readonly MemoryStream decompressedStream;

		static DialogDesignerClientLayout()
		{
			decryptedStream = AspectDesignerDeploymentOptions.reason;
			decompressedStream = AspectDesignerDeploymentOptions.reason;
			decryptedCapacity = int.MaxValue;
			decompressedCapacity = int.MinValue;
			decryptedStream = ActionProviderDeploymentOptions.IncreaseReference(0);
			decompressedStream = ActionProviderDeploymentOptions.IncreaseReference(0);
			syncRoot = PcitureFactoryDeploymentOptions.IncreaseReference();
		}

		/// <summary>
		/// Returns the eight bytes of the assembly's public key token. It returns the default value
		/// when the full name has no token, the token is "null", or the text cannot be parsed.
		/// </summary>
		private static byte[] GetPublicKeyToken(Assembly assembly)
		{
			string fullName = default(string);
			int index = default(int);
			string hexToken = default(string);
			long token = default(long);
			byte[] tokenBytes = default(byte[]);
			byte[] result = default(byte[]);
			try
			{
				// Any failure in this inner block is swallowed and yields the default value
				// instead of reaching the outer handler.
				try
				{
					fullName = OptionsAttributeDeploymentOptions.IncreaseReference(assembly);
					index = ContextSerializerDeploymentOptions.IncreaseReference(fullName, "PublicKeyToken=");
					if (index < 0)
					{
						index = ContextSerializerDeploymentOptions.IncreaseReference(fullName, "publickeytoken=");
					}
					if (index < 0)
					{
						result = MenuItemFactoryDeploymentOptions.reason;
						return result;
					}
					// 15 is the length of "PublicKeyToken=", so index now points at the first
					// token character.
					index += 15;
					// A token of "null" begins with 'n' or 'N'. Only a hex token goes on to be
					// parsed.
					if (ComponentCollectionDeploymentOptions.IncreaseReference(fullName, index) != 'n' && ComponentCollectionDeploymentOptions.IncreaseReference(fullName, index) != 'N')
					{
						// A token is 16 hex digits, which fit one long. For example,
						// "b77a5c561934e089" parses to a single 64-bit value.
						hexToken = ContextDesignerClientLayout.IncreaseReference(fullName, index, 16);
						token = ControlInvokerDeploymentOptions.IncreaseReference(hexToken, NumberStyles.HexNumber);
						tokenBytes = AddinSettingsDeploymentOptions.IncreaseReference(token);
						SelectionDictionaryDeploymentOptions.IncreaseReference(tokenBytes);
						result = tokenBytes;
						return result;
					}
					result = MenuItemFactoryDeploymentOptions.reason;
					return result;
				}
				catch
				{
				}
				return MenuItemFactoryDeploymentOptions.reason;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, assembly, fullName, index, hexToken, token, tokenBytes, result);
				throw;
			}
		}

		/// <summary>
		/// Runs Decode while holding syncRoot, because Decode writes into the static streams that
		/// every call shares.
		/// </summary>
		internal static byte[] DecodeSynchronized(Stream stream)
		{
			byte[] result = default(byte[]);
			object lockObject = default(object);
			try
			{
				AspectListDeploymentOptions.IncreaseReference(lockObject = syncRoot);
				try
				{
					result = Decode(97L, stream);
				}
				finally
				{
					PaneStackDeploymentOptions.IncreaseReference(lockObject);
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, stream, result, lockObject);
				throw;
			}
		}

		/// <summary>
		/// version is only recorded on failure. Both paths call Decode with the same fixed value.
		/// </summary>
		internal static byte[] ReadResource(long version, Stream stream)
		{
			byte[] result = default(byte[]);
			try
			{
				try
				{
					result = DecodeSynchronized(stream);
				}
				catch (HostProtectionException)
				{
					// Where the host refuses the synchronized path, the same decode runs without
					// the lock.
					result = Decode(97L, stream);
				}
				return result;
			}
			catch (Exception ex)
			{
				ComponentTypeClientLayout.AddState(ex, version, stream, result);
				throw;
			}
		}

		/// <summary>
		/// Reads a header, then optionally runs the DES transform and optionally inflates, each
		/// stage feeding the next. Returns the last stage's bytes, or the rest of the input
		/// unchanged when neither flag bit is set.
		/// </summary>
		internal static byte[] Decode(long version, Stream input)
		{
			Stream stream = default(Stream);
			MemoryStream memoryStream = default(MemoryStream);
			int skipped = default(int);
			ushort flags = default(ushort);
			DESCryptoServiceProvider des = default(DESCryptoServiceProvider);
			byte[] key = default(byte[]);
			byte[] iv = default(byte[]);
			bool ivIsEmpty = default(bool);
			byte ivByte = default(byte);
			ICryptoTransform transform = default(ICryptoTransform);
			int blockSize = default(int);
			byte[] outputBuffer = default(byte[]);
			byte[] inputBuffer = default(byte[]);
			int position = default(int);
			int written = default(int);
			byte[] finalBlock = default(byte[]);
			DeflateStream deflateStream = default(DeflateStream);
			int bufferSize = default(int);
			int read = default(int);
			byte[] buffer = default(byte[]);
			byte[] rawData = default(byte[]);
			byte[] ivBytes = default(byte[]);
			int ivIndex = default(int);
			try
			{
				stream = input;
				memoryStream = AspectDesignerDeploymentOptions.reason;
				// The first three header bytes are read and discarded. The fourth holds the flags.
				for (skipped = 1; skipped < 4; skipped++)
				{
					StoreSettingsDeploymentOptions.IncreaseReference(input);
				}
				flags = (ushort)StoreSettingsDeploymentOptions.IncreaseReference(input);
				// Flags are stored complemented, so a set bit here is a cleared bit in the stream.
				flags = (ushort)(~flags);
				if ((flags & 2) != 0)
				{
					des = StoreTypeDeploymentOptions.IncreaseReference();
					// Key and IV are each eight bytes taken straight from the input, key first.
					key = AddinSerializerDeploymentOptions.IncreaseReference(8);
					VectorEventArgsClientLayout.IncreaseReference(input, key, 0, 8);
					ServerTreeClientLayout.IncreaseReference(des, key);
					iv = AddinSerializerDeploymentOptions.IncreaseReference(8);
					VectorEventArgsClientLayout.IncreaseReference(input, iv, 0, 8);
					// An all-zero IV is replaced by the executing assembly's public key token.
					ivIsEmpty = true;
					ivBytes = iv;
					ivIndex = 0;
					while (ivIndex < (int)TextFileStreamDeploymentOptions.IncreaseReference(ivBytes))
					{
						ivByte = ivBytes[ivIndex];
						if (ivByte != 0)
						{
							ivIsEmpty = false;
							break;
						}
						ivIndex++;
					}
					if (ivIsEmpty)
					{
						iv = GetPublicKeyToken(ActivityServiceDeploymentOptions.IncreaseReference());
					}
					EmulatorListClientLayout.IncreaseReference(des, iv);
					if (decryptedStream == null)
					{
						if (decryptedCapacity == int.MaxValue)
						{
							WindowResolverDeploymentOptions.IncreaseReference(decryptedStream, (int)ClientHelperClientLayout.IncreaseReference(input));
						}
						else
						{
							WindowResolverDeploymentOptions.IncreaseReference(decryptedStream, decryptedCapacity);
						}
					}
					// The stream is static and reused across calls, so it is reset to 0 before
					// writing.
					MenuItemResolverDeploymentOptions.IncreaseReference(decryptedStream, 0L);
					transform = BookmarkFactoryClientLayout.IncreaseReference(des);
					blockSize = ToolboxResolverDeploymentOptions.IncreaseReference(transform);
					outputBuffer = AddinSerializerDeploymentOptions.IncreaseReference(SolutionManagerDeploymentOptions.IncreaseReference(transform));
					inputBuffer = AddinSerializerDeploymentOptions.IncreaseReference(ToolboxResolverDeploymentOptions.IncreaseReference(transform));
					position = (int)NetworkManagerDeploymentOptions.IncreaseReference(input);
					// Strict less-than always holds back at least one block for the final-block
					// call. With 8-byte blocks, position 20 and length 44, the loop handles 20–28
					// and 28–36, then stops because 36+8 is not below 44, leaving 8 bytes.
					while (position + blockSize < ClientHelperClientLayout.IncreaseReference(input))
					{
						VectorEventArgsClientLayout.IncreaseReference(input, inputBuffer, 0, blockSize);
						written = ImageInfoDeploymentOptions.IncreaseReference(transform, inputBuffer, 0, blockSize, outputBuffer, 0);
						ActionDictionaryDeploymentOptions.IncreaseReference(decryptedStream, outputBuffer, 0, written);
						position += blockSize;
					}
					VectorEventArgsClientLayout.IncreaseReference(input, inputBuffer, 0, (int)(ClientHelperClientLayout.IncreaseReference(input) - position));
					finalBlock = LineSettingsDeploymentOptions.IncreaseReference(transform, inputBuffer, 0, (int)(ClientHelperClientLayout.IncreaseReference(input) - position));
					ActionDictionaryDeploymentOptions.IncreaseReference(decryptedStream, finalBlock, 0, (int)TextFileStreamDeploymentOptions.IncreaseReference(finalBlock));
					// Later stages read the DES output from its start.
					stream = decryptedStream;
					MenuItemResolverDeploymentOptions.IncreaseReference(stream, 0L);
					memoryStream = decryptedStream;
				}
				// Inflates the DES output, or the remaining input when bit 2 was clear.
				if ((flags & 8) != 0)
				{
					if (decompressedStream == null)
					{
						if (decompressedCapacity == int.MinValue)
						{
							WindowResolverDeploymentOptions.IncreaseReference(decompressedStream, (int)ClientHelperClientLayout.IncreaseReference(stream) * 2);
						}
						else
						{
							WindowResolverDeploymentOptions.IncreaseReference(decompressedStream, decompressedCapacity);
						}
					}
					MenuItemResolverDeploymentOptions.IncreaseReference(decompressedStream, 0L);
					deflateStream = ActionInfoDeploymentOptions.IncreaseReference(stream, CompressionMode.Decompress);
					// Reads in 1000-byte chunks. Each non-empty chunk is appended to the shared
					// stream.
					bufferSize = 1000;
					buffer = AddinSerializerDeploymentOptions.IncreaseReference(bufferSize);
					do
					{
						read = VectorEventArgsClientLayout.IncreaseReference(deflateStream, buffer, 0, bufferSize);
						if (read > 0)
						{
							ActionDictionaryDeploymentOptions.IncreaseReference(decompressedStream, buffer, 0, read);
						}
					}
					while (read >= bufferSize);
					memoryStream = decompressedStream;
				}
				// memoryStream is non-null only when at least one stage ran.
				if (memoryStream != null)
				{
					return FunctionListDeploymentOptions.IncreaseReference(memoryStream);
				}
				// No stage ran, so the rest of the input from its current position is copied as
				// is.
				rawData = AddinSerializerDeploymentOptions.IncreaseReference((int)(ClientHelperClientLayout.IncreaseReference(input) - NetworkManagerDeploymentOptions.IncreaseReference(input)));
				VectorEventArgsClientLayout.IncreaseReference(input, rawData, 0, (int)TextFileStreamDeploymentOptions.IncreaseReference(rawData));
				return rawData;
			}
			catch (Exception ex)
			{
				// 25 slots, one per local, so the recorded state covers every variable of the
				// method.
				object[] state = AssistantServiceDeploymentOptions.IncreaseReference(25);
				state[0] = version;
				state[1] = input;
				state[2] = stream;
				state[3] = memoryStream;
				state[4] = skipped;
				state[5] = flags;
				state[6] = des;
				state[7] = key;
				state[8] = iv;
				state[9] = ivIsEmpty;
				state[10] = ivByte;
				state[11] = transform;
				state[12] = blockSize;
				state[13] = outputBuffer;
				state[14] = inputBuffer;
				state[15] = position;
				state[16] = written;
				state[17] = finalBlock;
				state[18] = deflateStream;
				state[19] = bufferSize;
				state[20] = read;
				state[21] = buffer;
				state[22] = rawData;
				state[23] = ivBytes;
				state[24] = ivIndex;
				ComponentTypeClientLayout.AddState(ex, state);
				throw;
			}
		}
	}
}
