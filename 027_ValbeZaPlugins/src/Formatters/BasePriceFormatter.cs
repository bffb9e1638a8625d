/*
 * Turns a price into text with the current culture's fixed-point format. "F" uses the culture's
 * default number of decimals, while "F16" gives sixteen decimals.
 */
namespace ValbeZa.Plugins.Formatters
{
    public class BasePriceFormatter : IPriceFormatter
    {
        #region Implementation of IFormatter<in double>

        public string ToFormattedString(double price)
        {
            return price.ToString("F");
        }

        #endregion
    }

    public class PreciseBasePriceFormatter : IPriceFormatter
    {
        #region Overrides of IFormatter<double>

        public string ToFormattedString(double price)
        {
            return price.ToString("F16");
        }

        #endregion
    }
}
