/*
 * A managed worker that carries one instrument plus the strings that identify it. Symbol and
 * Exchange are seeded from the instrument and can be overwritten later. TradingClass and
 * ContractMonth start null until set. IsConnected is tracked here, and Dispose clears it.
 */
using ValbeZa.Plugins;
using Core.Lifecycle;

namespace InstrumentSubscription
{
    internal sealed class InstrumentFeed : ManagedWorker
    {
        private readonly IInstrument instrument;
        private string symbol;
        private string exchange;
        private string tradingClass;
        private string contractMonth;
        private bool isConnected;

        public IInstrument Instrument
        {
            get { return instrument; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public string Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }

        public string TradingClass
        {
            get { return tradingClass; }
            set { tradingClass = value; }
        }

        public string ContractMonth
        {
            get { return contractMonth; }
            set { contractMonth = value; }
        }

        public bool IsConnected
        {
            get { return isConnected; }
            // Only this class can change the flag, and the code here only sets it to false, in
            // Dispose.
            private set { isConnected = value; }
        }

        public InstrumentFeed(IInstrument instrument)
        {
            this.instrument = instrument;
            // With a null instrument the ?. operators short-circuit, including the ToString call
            // below, so Symbol and Exchange start null instead of throwing.
            symbol = instrument?.Symbol;
            exchange = instrument?.Exchange.ToString();
        }

        /// <summary>
        /// Dispose only clears the connected flag; the instrument reference and the identifying
        /// strings stay as they were.
        /// </summary>
        public override void Dispose()
        {
            IsConnected = false;
        }
    }
}
