/*
 * Holds a byte array given at construction in an assembly-internal field.
 */
using System.Runtime.CompilerServices;

namespace DradaVik.Importers
{
    using Microsoft.Win32;
    using RoyalUtils;

    internal sealed class ImageHelperClientLayout
    {
        internal byte[] data;

        internal ImageHelperClientLayout(byte[] data)
        {
            this.data = data;
        }
    }
}
