/*
 * Carries event data: three instance flags, an exception and three public strings, plus two flags
 * that every instance shares. The static constructor reads the shared flags once from two integer
 * lookups, and any nonzero value means true.
 */
#region Usings
using System;
#endregion
namespace DradaVik.Importers
{
  internal sealed class AddinHelperClientLayout : EventArgs
  {
    internal bool reason;
    internal bool previousGenerator;
    internal bool childAddress;
    internal Exception an;

    internal static bool container;
    internal static bool parentFilter;

    public string ao;
    public string ap;
    public string aq;

    static AddinHelperClientLayout()
    {
      container = PcitureOptionsClientLayout.ReadInt32( 3228 ) != 0;
      parentFilter = PcitureOptionsClientLayout.ReadInt32( 3232 ) != 0;
    }

    public bool IncreaseReference
    {
      get { return reason; }
    }

    public bool ListSymbol
    {
      get { return previousGenerator; }
      set
      {
        previousGenerator = value;
      }
    }

    public bool FormatDirectory
    {
      get { return childAddress; }
      set
      {
        childAddress = value;
      }
    }

    public Exception Exception
    {
      get { return an; }
    }

    /// <summary>
    /// ExitToolbox and QuoteAspect read and write static fields, so setting either one on any
    /// instance changes what every instance reports.
    /// </summary>
    public bool ExitToolbox
    {
      get
      {
        return container;
      }
      set
      {
        container = value;
      }
    }

    public bool QuoteAspect
    {
      get
      {
        return parentFilter;
      }
      set
      {
        parentFilter = value;
      }
    }
  }
  }
