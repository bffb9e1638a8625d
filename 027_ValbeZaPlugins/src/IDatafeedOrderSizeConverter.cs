namespace ValbeZa.Plugins
{
    /// <summary>
    /// Optional conversion of a quantity into the broker's order size. Example: a feed sized in
    /// lots could return 0.1 for a quantity of 10000.
    /// </summary>
    public interface IDatafeedOrderSizeConverter
    {
        /// <summary>
        /// Converts the <paramref name="quantity"/> to value that is valid to submit an order.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <param name="quantity">The quantity.</param>
        /// <returns>Converted value.</returns>
        /// <remarks>It is necessary to convert quantity because some of Datafeeds requires that order size is passed not as <paramref name="quantity"/> but as some position sizing.</remarks>
        double ConvertToOrderSize(IAccount account, IInstrument instrument, int quantity);
    }
}
