/*
 * Carries one contract-details lookup: the IB contract asked for, its instrument, a resolved flag,
 * an opaque caller value and the callback for the reply, all as unchecked read-write properties.
 */
using System;
using ValbeZa.IBDatafeed.TwsApi;
using ValbeZa.Plugins;
using IBApi;

namespace ContractDetailsBinding
{
    internal sealed class ContractDetailsRequest
    {
        private Contract contract;

        private IInstrument instrument;

        private bool isResolved;

        private object tag;

        /// <summary>
        /// The handler receives the request itself, so it can read Tag and Instrument.
        /// </summary>
        private Action<ContractDetailsRequest, ContractDetailsEventArgs> detailsHandler;

        public Contract Contract
        {
            get { return contract; }
            set { contract = value; }
        }

        public IInstrument Instrument
        {
            get { return instrument; }
            set { instrument = value; }
        }

        public bool IsResolved
        {
            get { return isResolved; }
            set { isResolved = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public Action<ContractDetailsRequest, ContractDetailsEventArgs> DetailsHandler
        {
            get { return detailsHandler; }
            set { detailsHandler = value; }
        }
    }
}
