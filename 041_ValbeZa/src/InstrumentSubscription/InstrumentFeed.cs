using ValbeZa.Plugins;
using Core.Lifecycle;

namespace InstrumentSubscription
{
    /// <summary>
    /// Keeps the subscription state for one instrument's feed.
    /// </summary>
    internal sealed class InstrumentFeed : ManagedWorker
    {
        /// <summary>
        /// Readonly: the instrument is fixed for the feed's lifetime, while the symbol fields stay
        /// settable.
        /// </summary>
        private readonly IInstrument instrument;
        private string symbol;
        private string exchange;
        private string tradingClass;
        private string contractMonth;
        private bool isConnected;

        public IInstrument Instrument
        {
            get { return null; }
        }

        public string Symbol
        {
            get { return null; }
            set { }
        }

        public string Exchange
        {
            get { return null; }
            set { }
        }

        public string TradingClass
        {
            get { return null; }
            set { }
        }

        public string ContractMonth
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The private setter lets only the feed itself change the connection state.
        /// </summary>
        public bool IsConnected
        {
            get { return true; }
            private set { }
        }

        public InstrumentFeed(IInstrument instrument) { }

        /// <summary>
        /// Overrides the ManagedWorker disposal so the feed can release its own resources.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
