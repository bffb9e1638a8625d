namespace ValbeZa.Plugins
{
    /// <summary>
    /// Holds certain bar data associated with specific instrument
    /// </summary>
    public class InstrumentBarData
    {
        /// <summary>
        /// Typed as the IInstrument interface, unlike the concrete Instrument held by
        /// DatafeedTicksData.
        /// </summary>
        private IInstrument _instrument;
        /// <summary>
        /// May hold a partial or finished bar, so readers cannot assume the bar is closed.
        /// </summary>
        private Bar _bar;

        /// <summary>
        /// Source instrument
        /// </summary>
        public IInstrument Instrument { get => _instrument; set => _instrument = value; }

        /// <summary>
        /// Partial bar \ original bar - or whatever
        /// </summary>
        public Bar Bar { get => _bar; set => _bar = value; }
    }
}
