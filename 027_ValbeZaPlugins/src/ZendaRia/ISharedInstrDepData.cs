namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Defines a shared data, which is associated with a specific instrument.
    /// </summary>
    public interface ISharedInstrDepData : ISharedData
    {
        /// <summary>
        /// Gets the associated instrument.
        /// </summary>
        IInstrument Instrument { get; }
    }
}
