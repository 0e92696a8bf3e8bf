/*
 * Loads one embedded resource into a static byte table and reads length-prefixed UTF-16 strings
 * from it by byte offset. The static constructor runs before the first GetString call, so the
 * table is filled by then. Callers must pass offsets that point at a length prefix.
 */
namespace DradaVik.Importers
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using RoyalUtils;
    using Microsoft.Win32;

    internal sealed class StringResourceTable
    {
        internal static readonly byte[] data;

        static StringResourceTable()
        {
            if (data == null)
            {
                // The resource name is stored Base64-encoded and turned back into UTF-8 text
                // before the manifest lookup.
                var resourceName = "Um95YWxUUy5JbXBvcnRlcnMk";
                var base64EncodedBytes = System.Convert.FromBase64String(resourceName);
                resourceName = System.Text.Encoding.UTF8.GetString(base64EncodedBytes, 0,
                    base64EncodedBytes.Length);
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                data = DialogDesignerClientLayout.ReadResource(97L, stream);
            }
        }

        internal static string GetString(int offset)
        {
            int length = 0;
            // The prefix takes 1, 2 or 4 bytes, chosen by the top two bits of the first byte; for
            // example, 0x81 0x02 gives a length of (0x01<<8)|0x02 = 258 bytes.
            if ((StringResourceTable.data[offset] & 0x80) == 0)
            {
                length = StringResourceTable.data[offset];
                offset++;
            }
            else if ((StringResourceTable.data[offset] & 0x40) == 0)
            {
                length = (StringResourceTable.data[offset] & ~0x80) << 8;
                length |= StringResourceTable.data[offset + 1];
                offset += 2;
            }
            else
            {
                length = (StringResourceTable.data[offset] & ~0xC0) << 24;
                length |= StringResourceTable.data[offset + 1] << 16;
                length |= StringResourceTable.data[offset + 2] << 8;
                length |= StringResourceTable.data[offset + 3];
                offset += 4;
            }
            if (length < 1)
            {
                return string.Empty;
            }
            // Length counts bytes, so 258 bytes become 129 UTF-16 characters. Interning makes
            // repeated lookups share one string instance.
            string str = Encoding.Unicode.GetString(StringResourceTable.data, offset, length);
            return string.Intern(str);
        }
    }
}
