using System.Runtime.CompilerServices;

namespace DradaVik.Importers
{
    using Microsoft.Win32;
    using RoyalUtils;

    internal sealed class ByteBlock
    {
        internal byte[] data;

        internal ByteBlock(byte[] data)
        {
            this.data = data;
        }
    }
}
