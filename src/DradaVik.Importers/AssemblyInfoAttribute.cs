/*
 * Declares an attribute whose constructor accepts a string and discards it.
 */
#region Usings
using System;
#endregion
namespace DradaVik.Importers
{
  internal class AssemblyInfoAttribute : Attribute
  {
    public AssemblyInfoAttribute( string str )
    {
    }
  }
}
