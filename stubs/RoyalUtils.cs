// Stand-in for the host application's libraries (RoyalUtils, RoyalPasswords.BrowserExtensions),
// which are not available. Written from the RDM importer's calls.
using System;
using System.Diagnostics;
using System.Linq;

namespace RoyalUtils
{
	public static class Logger
	{
		// Writes the exception and the values of the failing method to the trace listeners.
		public static void LogError(Exception exception, params object[] values)
		{
			Trace.TraceError("{0}: {1} [{2}]", exception.GetType().Name, exception.Message, string.Join(", ", values.Select(value => value ?? "null")));
		}
	}
}

namespace RoyalPasswords.BrowserExtensions
{
	public enum AutoFillMode { EditField, Button }

	public class AutoFillElement
	{
		public AutoFillMode Type { get; set; }
		public string TypeAndNameFilter { get; set; }
		public string Value { get; set; }
		public string Content { get; set; }
	}
}
