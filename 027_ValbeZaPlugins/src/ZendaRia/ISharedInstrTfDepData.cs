namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Provides access to the shared data, which is specific for a specific instrument and a associated time frame.
    /// </summary>
    public interface ISharedInstrTfDepData : ISharedInstrDepData, ISharedData
    {
        /// <summary>
        /// Time frame the shared data is bound to.
        /// </summary>
        ITimeFrame TimeFrame { get; }
    }
}
