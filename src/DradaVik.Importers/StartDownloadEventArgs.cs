/*
 * Carries a download start's outcome to event handlers: a canceled flag and an exception, both set
 * once because the setters are private.
 */
namespace DradaVik.Importers
{
    using System;

    internal sealed class StartDownloadEventArgs : EventArgs
    {
        public StartDownloadEventArgs(bool canceled, Exception exception)
        {
            this.Canceled = canceled;
            // The constructor stores the exception without checking it, so handlers may receive
            // null.
            this.Exception = exception;
        }

        public bool Canceled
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
