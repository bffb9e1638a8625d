using MtApi5;
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5.Extensions
{
    /// <summary>The converter's time-frame and book-side mappings, as the datafeed calls them on the values.</summary>
    internal static class MT5Extensions
    {
        public static ENUM_TIMEFRAMES ToMTTimeFrame(this ITimeFrame timeFrame) => MT5Converter.ToMTTimeFrame(timeFrame);

        public static Level2UpdateType GetLevel2UpdateType(this ENUM_BOOK_TYPE bookType) => MT5Converter.GetLevel2UpdateType(bookType);
    }
}
