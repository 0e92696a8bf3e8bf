#region Usings
#endregion
namespace DradaVik.Importers
{
  internal sealed class ReferenceResolverClientLayout
  {
    internal static string reason = EmulatorLoaderClientLayout.IncreaseReference( 19781 );
    internal static string previousGenerator = EmulatorLoaderClientLayout.IncreaseReference( 19913 );
    internal static string childAddress = EmulatorLoaderClientLayout.IncreaseReference( 19982 );
    internal static string container = EmulatorLoaderClientLayout.IncreaseReference( 20264 );
    internal static string parentFilter = EmulatorLoaderClientLayout.IncreaseReference( 20295 );
    internal static string outputHandle = EmulatorLoaderClientLayout.IncreaseReference( 20354 );
    internal static string nameID = EmulatorLoaderClientLayout.IncreaseReference( 20425 );
    internal static string generator = EmulatorLoaderClientLayout.IncreaseReference( 19046 );
    internal static string urlCount = EmulatorLoaderClientLayout.IncreaseReference( 20438 );
    internal static string currentCancel = EmulatorLoaderClientLayout.IncreaseReference( 20449 );
    internal static string sessionID = EmulatorLoaderClientLayout.IncreaseReference( 20512 );
    internal static string previousSession = EmulatorLoaderClientLayout.IncreaseReference( 20585 );
    internal static string messageSet = EmulatorLoaderClientLayout.IncreaseReference( 20594 );
    internal static string syncObjectLength = EmulatorLoaderClientLayout.IncreaseReference( 20655 );

  }
}
