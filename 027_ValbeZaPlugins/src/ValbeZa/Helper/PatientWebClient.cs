/*
 * A WebClient subclass that holds a Timeout value, with one constructor that takes a time span and
 * one that takes none. It overrides GetWebRequest, the hook WebClient calls to create each request
 * it sends.
 */
using System;
using System.Net;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
    public class PatientWebClient : WebClient
    {
        /// <summary>
        /// A TimeSpan field defaults to zero until it is given a value.
        /// </summary>
        private TimeSpan timeout;

        public TimeSpan Timeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return timeout; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PatientWebClient(TimeSpan time)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public PatientWebClient()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override WebRequest GetWebRequest(Uri uri)
        {
            return null;
        }
    }
}
