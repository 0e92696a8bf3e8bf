/*
 * Loads a byte table once from an embedded assembly resource and returns typed values from it by
 * byte offset. The static constructor runs before any reader is used: it turns a Base64 resource
 * name into text, opens that resource stream and hands it to
 * DialogDesignerClientLayout.ReadResource. All readers then share the resulting array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

using DradaVik.Importers;
    sealed class PcitureOptionsClientLayout
    {
        internal static readonly byte[] data;

        static PcitureOptionsClientLayout()
        {
            if (data == null)
            {
                String resourceName = "Um95YWxUUy5JbXBvcnRlcnMl";
                Byte[] nameBytes = Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = DialogDesignerClientLayout.ReadResource(97L, stream);
            }
        }

        internal static int ReadInt32(int offset)
        {
            // Reads four bytes at a byte offset, in the machine's byte order; an offset closer
            // than four bytes to the end throws.
            return BitConverter.ToInt32(PcitureOptionsClientLayout.data, offset);
        }

        internal static long ReadInt64(int offset)
        {
            return BitConverter.ToInt64(PcitureOptionsClientLayout.data, offset);
        }

        internal static float ReadSingle(int offset)
        {
            return BitConverter.ToSingle(PcitureOptionsClientLayout.data, offset);
        }

        internal static double ReadDouble(int offset)
        {
            return BitConverter.ToDouble(PcitureOptionsClientLayout.data, offset);
        }

        internal static void CopyBlock(Array destination, int offset)
        {
            int length = 0;
            // The first byte's top bits pick the prefix width: 0xxxxxxx is a one-byte length,
            // 10xxxxxx a 14-bit two-byte length, and 11xxxxxx a 30-bit four-byte length. For
            // example, 0x81 0x02 gives (0x01 << 8) | 0x02 = 258.
            if ((PcitureOptionsClientLayout.data[offset] & 128) == 0)
            {
                length = PcitureOptionsClientLayout.data[offset];
                offset++;
            }
            else if ((PcitureOptionsClientLayout.data[offset] & 64) == 0)
            {
                length = (PcitureOptionsClientLayout.data[offset] & -129) << 8;
                length |= PcitureOptionsClientLayout.data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (PcitureOptionsClientLayout.data[offset] & -193) << 24;
                length |= PcitureOptionsClientLayout.data[offset + 1] << 16;
                length |= PcitureOptionsClientLayout.data[offset + 2] << 8;
                length |= PcitureOptionsClientLayout.data[offset + 3];
                offset += 4;
            }
            // A zero length copies nothing and leaves destination untouched.
            if (length < 1)
            {
                return;
            }
            // The length counts bytes, not elements, and they are copied to the start of
            // destination, which must hold at least that many bytes.
            Buffer.BlockCopy(PcitureOptionsClientLayout.data, offset, destination, 0, length);
        }
    }
