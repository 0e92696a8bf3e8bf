/*
 * Holds the settings for importing rows from a delimited text file, along with a list that pairs
 * property names with column names. A caller sets the path, delimiter and header flag and then
 * calls RebuildCSVFile, which parses the file into CSVFile. Later changes to those settings are
 * not reflected until it is called again. Every property accessor passes any exception, with the
 * object and the value involved, to ComponentTypeClientLayout.AddState and then rethrows it
 * unchanged.
 */
#region Usings
using RoyalCommon.Utils;
using RoyalDocumentLibrary;
using System.Collections.Generic;
using System.IO;
#endregion
namespace DradaVik.Importers.CSV
{
  public class CSVImportConfiguration
  {
    RoyalFolder parentFolder;
    System.Type objectType;
    string csvFilePath;
    string delimiter;
    string pathSeparator;
    bool hasHeaderRow;
    RoyalCSVFile csvFile;
    List<CSVImportMapping> mappings;

    /// <summary>
    /// The defaults are no parent folder, an empty path, a tab delimiter, the platform's directory
    /// separator, a header row, no parsed file and an empty mapping list. Because the path starts
    /// empty, RebuildCSVFile fails until CSVFilePath is set.
    /// </summary>
    public CSVImportConfiguration()
    {
      this.ParentFolder = null;
        this.CSVFilePath = string.Empty;
      this.ObjectType = typeof( RoyalRDSConnection );

        this.Delimiter = "\t";
        // The value comes from the running platform, for example a backslash on Windows and a
        // forward slash on Unix-like systems.
        this.PathSeparator = Path.DirectorySeparatorChar.ToString();
        this.HasHeaderRow = true;
      this.CSVFile = null;

      this.Mappings = new List<CSVImportMapping>();
    }

    public RoyalFolder ParentFolder
    {
      get
      {
        try
        {
          return parentFolder;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          parentFolder = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public System.Type ObjectType
    {
      get
      {
        try
        {
          return objectType;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          objectType = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public string CSVFilePath
    {
      get
      {
        try
        {
          return csvFilePath;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          csvFilePath = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public string Delimiter
    {
      get
      {
        try
        {
          return delimiter;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          delimiter = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public string PathSeparator
    {
      get
      {
        try
        {
          return pathSeparator;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          pathSeparator = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public bool HasHeaderRow
    {
      get
      {
        try
        {
          return hasHeaderRow;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          hasHeaderRow = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public RoyalCSVFile CSVFile
    {
      get
      {
        try
        {
          return csvFile;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      // The setter is private, so CSVFile changes only through RebuildCSVFile and callers cannot
      // supply a parsed file directly.
      private set
      {
        try
        {
          csvFile = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    /// <summary>
    /// The getter returns the list itself, so callers add mappings to it directly, and the setter
    /// replaces the whole list.
    /// </summary>
    public List<CSVImportMapping> Mappings
    {
      get
      {
        try
        {
          return mappings;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          mappings = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    /// <summary>
    /// Reads the whole file into memory at once and parses it with the current Delimiter, so the
    /// largest usable file is limited by available memory.
    /// </summary>
    public void RebuildCSVFile()
    {
      RoyalCSVFile parsedFile = null;
      try
      {
        var parser = new RoyalCSVParser();
        parser.Delimiter = this.Delimiter;
        // File.ReadAllText throws when the path is empty, missing or unreadable, and that
        // exception reaches AddState with parsedFile still null.
        parsedFile = parser.ParseText( File.ReadAllText( this.CSVFilePath ) );
        // The parser only receives the delimiter, so the remaining settings are applied here:
        // empty cells are accepted, no file name is recorded and the header setting is copied.
        parsedFile.AllowEmptyValues = true;
        parsedFile.CSVFileName = string.Empty;
        parsedFile.HasHeaderRow = this.HasHeaderRow;
        // This assignment comes last, so if reading or parsing fails, the previous CSVFile stays
        // in place.
        this.CSVFile = parsedFile;
      }
      catch( System.Exception ex )
      {
        ComponentTypeClientLayout.AddState( ex, this, parsedFile );
        throw;
      }
    }


  }

  /// <summary>
  /// Pairs a property name with a column name. The parameterless constructor sets both to empty
  /// strings rather than null.
  /// </summary>
  public class CSVImportMapping
  {
    string royalPropertyName;
    string csvColumnName;

    public CSVImportMapping() : this( string.Empty, string.Empty )
    {
    }

    public CSVImportMapping( string royalPropertyName, string csvColumnName )
    {
      // Both values are assigned through the properties, so a failure here also reaches AddState.
      this.RoyalPropertyName = royalPropertyName;
      this.CSVColumnName = csvColumnName;
    }

    public string RoyalPropertyName
    {
      get
      {
        try
        {
          return royalPropertyName;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          royalPropertyName = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }

    public string CSVColumnName
    {
      get
      {
        try
        {
          return csvColumnName;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this );
          throw;
        }
      }
      set
      {
        try
        {
          csvColumnName = value;
        }
        catch( System.Exception ex )
        {
          ComponentTypeClientLayout.AddState( ex, this, value );
          throw;
        }
      }
    }
  }
  }
