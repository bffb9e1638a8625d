/*
 * Event payload for a batch of rate data that answers a copy-rates request. RequestId links the
 * batch to its request, and Data holds the MqlRates array alongside a HasMore flag.
 */
namespace MtApi5
{
    using System;

    public class Mt5CopyRatesResultEventArgs : EventArgs
    {
        #region Fields

        private string _requestId;

        /// <summary>
        /// Nothing here checks the array, so it may be null or empty.
        /// </summary>
        private MqlRates[] _data;

        private bool _hasMore;

        #endregion //Fields

        #region Properties

        /// <summary>
        /// The unique identifier of the request <see cref="MtApi5Client.Mt5CopyRates"/>that initiated the callback.
        /// </summary>
        public string RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        public MqlRates[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public bool HasMore
        {
            get { return _hasMore; }
            set { _hasMore = value; }
        }

        #endregion //Properties

    }
}
