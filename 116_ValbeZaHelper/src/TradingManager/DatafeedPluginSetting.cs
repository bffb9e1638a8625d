using ValbeZa.Plugins;

namespace ValbeZa.Helper.TradingManager
{
    /// <summary>
    /// The instrument mapping of one datafeed: its prices are the instrument's prices times the
    /// price multiplier mapped for the datafeed.
    /// </summary>
    public class DatafeedPluginSetting
    {
        public IDatafeed Datafeed { get; private set; }

        public static DatafeedPluginSetting GetSetting(IDatafeed datafeed)
        {
            return new DatafeedPluginSetting { Datafeed = datafeed };
        }

        public static double ConvertInstrumentPriceToNative(DatafeedPluginSetting setting, Instrument instrument, double price)
        {
            if (setting?.Datafeed?.DatafeedManager == null || instrument == null)
                return price;
            var multiplier = instrument.GetMappedPriceMultiplier(setting.Datafeed);
            return multiplier == 0 ? price : price * multiplier;
        }
    }
}
