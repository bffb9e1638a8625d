/*
 * Carries the lines of one received chunk to lookup subscribers, storing the sequence exactly as
 * given.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.IQ
{
    public class LookupDataEventArgs : EventArgs
    {
        private readonly IEnumerable< string > data;

        public IEnumerable< string > Data => data;

        public LookupDataEventArgs( IEnumerable< string > data ) =>
                this.data = data;
    }
}
