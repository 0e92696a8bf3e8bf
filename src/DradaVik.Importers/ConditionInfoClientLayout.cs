/*
 * Sets up assembly resolution from resources of the running assembly. The static constructor wraps
 * ResolveMergedAssembly and ResolveEmbeddedAssembly in ResolveEventHandler delegates and passes
 * each one to a helper. It then loads mergedAssembly using a resource name derived from the
 * running assembly. ResolveEmbeddedAssembly builds an assembly from resource bytes when the
 * requested name matches that resource name, and ResolveMergedAssembly returns mergedAssembly when
 * one of its names matches the request.
 */
#region Usings
using System;
using System.Reflection;
using System.IO;
#endregion
namespace DradaVik.Importers
{
  internal sealed class ConditionInfoClientLayout
  {
    static readonly Assembly mergedAssembly;

    static ConditionInfoClientLayout()
    {
      ServerInvokerDeploymentOptions.IncreaseReference( DriveConverterDeploymentOptions.IncreaseReference(), new ResolveEventHandler( ResolveMergedAssembly ) );
      FileListDeploymentOptions.IncreaseReference( DriveConverterDeploymentOptions.IncreaseReference(), new ResolveEventHandler( ResolveEmbeddedAssembly ) );

      var executingAssembly = ActivityServiceDeploymentOptions.IncreaseReference();
      string resourceName = GetResourceName( executingAssembly );

      // This assignment happens after the handlers are handed over, so a resolve during this
      // constructor sees mergedAssembly as null and ResolveMergedAssembly takes its null branch.
      mergedAssembly = ClientEditorDeploymentOptions.IncreaseReference( resourceName );
    }

    /// <summary>
    /// The method is empty: calling it only forces the static constructor to run, which C#
    /// guarantees before any static member is first used.
    /// </summary>
    internal static void IncreaseReference()
    {
    }

    private static Assembly ResolveEmbeddedAssembly( object sender, ResolveEventArgs args )
    {
      Assembly assembly = null;
      string resourceName = null;
      Stream manifestResourceStream = null;
      byte[] rawAssembly = null;
      try
      {
        assembly = ActivityServiceDeploymentOptions.IncreaseReference();
        resourceName = GetResourceName( assembly );
        // Only a request that matches the resource name is served; any other request falls through
        // to ProjectConverterDeploymentOptions.reason.
        if ( ActivityTokenClientLayout.IncreaseReference( BuilderAttributeDeploymentOptions.IncreaseReference( args ), resourceName ) )
        {
          manifestResourceStream = PartitionEventArgsDeploymentOptions.IncreaseReference( assembly, resourceName );
          rawAssembly = DialogDesignerClientLayout.ReadResource( 97L, manifestResourceStream );
          return SelectionLoaderDeploymentOptions.IncreaseReference( rawAssembly );
        }
        return ProjectConverterDeploymentOptions.reason;
      }
      catch( Exception ex )
      {
        ComponentTypeClientLayout.AddState( ex, sender, args, assembly, resourceName, manifestResourceStream, rawAssembly );
        throw;
      }
    }

    private static string GetResourceName( Assembly assembly )
    {
      string result = null;
      int num = 0;
      try
      {
        result = OptionsAttributeDeploymentOptions.IncreaseReference( assembly );
        // A non-negative num marks the first comma, and the name is then cut using 0 and that
        // position. When no comma is found, the name is left whole.
        num = NetworkResolverDeploymentOptions.IncreaseReference( result, ',' );
        if ( num >= 0 )
        {
          result = ContextDesignerClientLayout.IncreaseReference( result, 0, num );
        }
        return AddinTokenClientLayout.IncreaseReference( result, '&' );
      }
      catch( Exception ex )
      {
        ComponentTypeClientLayout.AddState( ex, assembly, result, num );
        throw;
      }
    }

    private static Assembly ResolveMergedAssembly( object sender, ResolveEventArgs args )
    {
      string text = null;
      Assembly result = null;
      string[] names = null;
      int i = 0;
      try
      {
        if ( mergedAssembly != null )
        {
          names = DatabaseEventArgsDeploymentOptions.IncreaseReference( mergedAssembly );
          // The count is recomputed and cast to int on every pass, and the first matching name
          // ends the search.
          for ( i = 0; i < (int)ControlInfoDeploymentOptions.IncreaseReference( names ); i++ )
          {
            text = names[ i ];
            if ( MenuInvokerClientLayout.IncreaseReference( text, BuilderAttributeDeploymentOptions.IncreaseReference( args ) ) )
            {
              result = mergedAssembly;
              return result;
            }
          }
          result = ProjectConverterDeploymentOptions.reason;
        }
        else
        {
          result = mergedAssembly;
        }
        return result;
      }
      catch( Exception ex )
      {
        ComponentTypeClientLayout.AddState( ex, sender, args, text, result, names, i );
        throw;
      }
    }
  }
  }
