
/*
 * Orders datafeed with a display currency, where null means none is set.
 */
namespace ValbeZa.Plugins
{
    public interface IFixedDisplayCurrencyDatafeed : IDatafeedOrders
    {
        Currencies? DisplayCurrency { get; }
    }
}
