/*
 * Holds fourteen strings fetched from StringResourceTable by numeric key when the type is
 * initialized, so each lookup happens once and all later reads share the same values.
 */
#region Usings
#endregion
namespace DradaVik.Importers
{
  internal sealed class ReferenceResolverClientLayout
  {
    /// <summary>
    /// The initializers run in declaration order during type initialization. If any lookup throws,
    /// the type fails to initialize and every later access to it fails as well.
    /// </summary>
    internal static string reason = StringResourceTable.GetString( 19781 );
    internal static string previousGenerator = StringResourceTable.GetString( 19913 );
    internal static string childAddress = StringResourceTable.GetString( 19982 );
    internal static string container = StringResourceTable.GetString( 20264 );
    internal static string parentFilter = StringResourceTable.GetString( 20295 );
    internal static string outputHandle = StringResourceTable.GetString( 20354 );
    internal static string nameID = StringResourceTable.GetString( 20425 );
    internal static string generator = StringResourceTable.GetString( 19046 );
    internal static string urlCount = StringResourceTable.GetString( 20438 );
    internal static string currentCancel = StringResourceTable.GetString( 20449 );
    internal static string sessionID = StringResourceTable.GetString( 20512 );
    internal static string previousSession = StringResourceTable.GetString( 20585 );
    internal static string messageSet = StringResourceTable.GetString( 20594 );
    internal static string syncObjectLength = StringResourceTable.GetString( 20655 );

  }
}
