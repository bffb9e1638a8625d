/*
 * Chooses what an option-chain cell shows. A missing value shows a dash. Columns up to Strike, or
 * any column when there is no chain, show the raw value. Other columns show the value, or the
 * chain's relative figure when percent display is requested.
 */
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Plugins.Formatters
{
    public static class OptionFormatter
    {
        public static object FormatValue(IOptionsChain chain, bool showAsPercent, double? rowValue, OptionChainColumn columnIndex)
        {
            if (rowValue == null)
                return "-";

            if (chain == null || columnIndex <= OptionChainColumn.Strike)
                return rowValue;

            return showAsPercent ? chain.GetRelativeValue(rowValue.Value, columnIndex) : rowValue.Value;
        }

        public static OptionChainColumn? GetMappedOptionColumnFromOptionUpdate(OptionUpdateType optionUpdateType, bool isCall)
        {
            return null;
        }
    }
}
