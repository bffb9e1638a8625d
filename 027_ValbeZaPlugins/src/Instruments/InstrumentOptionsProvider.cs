using System.Threading.Tasks;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// The option chains of one instrument as their master, from the core's options manager (one chain for each
    /// connected datafeed that serves its options).
    /// </summary>
    public sealed class InstrumentOptionsProvider
    {
        private readonly IInstrument _masterInstrument;

        public InstrumentOptionsProvider(IInstrument masterInstrument)
        {
            _masterInstrument = masterInstrument;
        }

        /// <summary>
        /// The instrument's option chain; with cachedOnly, only a chain already built, else null.
        /// </summary>
        public Task<IOptionsChain> GetOptionChainAsync(bool cachedOnly = false)
        {
            return CoreInstanse.Current.InstrumentManager.OptionsManager.GetOptionChainAsync(_masterInstrument, cachedOnly);
        }
    }
}
