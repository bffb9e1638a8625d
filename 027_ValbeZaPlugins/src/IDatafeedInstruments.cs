namespace ValbeZa.Plugins
{
    #region Using Directives

    #endregion

    /// <summary>
    /// Represents interface for instrument's resource to which datafeed should bind.
    /// </summary>
    public interface IDatafeedInstruments : IDatafeed
    {
        /// <summary>
        /// The price is optional because tick size may depend on the price level.
        /// </summary>
        double GetTickSize(IInstrument instrument, double? price);

        double GetPointValue(IAccount account, IInstrument instrument);
    }
}
