/*
 * Event data pairing an HttpWebRequest with an Exception, set once in the constructor and exposed
 * through read-only properties.
 */
using System;
using System.Net;

namespace DradaVik.Importers
{
    internal sealed class WebRequestErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are internal and writable, so code in the same assembly can change them after
        /// construction; the properties only read them.
        /// </summary>
        internal HttpWebRequest request;

        internal Exception error;

        internal WebRequestErrorEventArgs(HttpWebRequest request, Exception error)
        {
            this.request = request;
            this.error = error;
        }

        public HttpWebRequest Request
        {
            get
            {
                return request;
            }
        }

        public Exception Error
        {
            get
            {
                return error;
            }
        }
    }
}
