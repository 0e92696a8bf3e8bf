/*
 * Passes imported string settings and an exception to event handlers; the internal constructor
 * limits creation to this assembly.
 */
namespace DradaVik.Importers
{
    using System;
    using System.Collections.Generic;

    internal sealed class TransferImportedSettingsEventArgs : EventArgs
    {
        internal TransferImportedSettingsEventArgs(Dictionary<string, string> importedSettings, Exception exception)
        {
            // The dictionary reference is stored as given, so handlers share the caller's
            // instance.
            this.ImportedSettings = importedSettings;
            this.Exception = exception;
        }

        public Dictionary<string, string> ImportedSettings
        {
            get;
            private set;
        }

        public Exception Exception
        {
            get;
            private set;
        }
    }
}
