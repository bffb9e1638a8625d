#region Using declarations

using System;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   History invalidated event arguments. </summary>
    public class HistoryInvalidatedEventArgs : EventArgs
    {
        /// <summary>   The request identifier. </summary>
        public readonly int RequestId;

        /// <summary>   The request. </summary>
        public readonly DatafeedHistoryRequest Request;

        /// <summary>   Initializes a new instance of the HistoryInvalidatedEventArgs class. </summary>
        /// <param name="requestId">    Identifier for the request. </param>
        /// <param name="request">      The request. </param>
        public HistoryInvalidatedEventArgs(int requestId, DatafeedHistoryRequest request)
        {
        }
    }
}

#endregion // namespaces
