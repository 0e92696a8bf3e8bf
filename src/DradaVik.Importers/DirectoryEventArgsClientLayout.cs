/*
 * Event data that carries a Process and an Exception, plus a Handled flag that a handler can set.
 * The flag's starting value comes from the shared table in PcitureOptionsClientLayout rather than
 * from a literal.
 */
using System;
using System.Diagnostics;

namespace DradaVik.Importers
{
    sealed class DirectoryEventArgsClientLayout : EventArgs
    {
        internal Process process;
        internal Exception exception;
        /// <summary>
        /// Read when an instance is created, so every new instance starts from whatever value sits
        /// at that table offset; a handler may then overwrite it through Handled.
        /// </summary>
        internal bool handled = PcitureOptionsClientLayout.ReadInt32(3236) != 0;

        internal DirectoryEventArgsClientLayout(Process process, Exception exception)
        {
            this.process = process;
            this.exception = exception;
        }

        public Process Process
        {
            get
            {
                return process;
            }
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
        }


        public bool Handled
        {
            get
            {
                return handled;
            }
            set
            {
                handled = value;
            }
        }
    }
}
