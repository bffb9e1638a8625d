using System;

namespace DRASALIA.Tags
{
    public partial class TagChartPriceMarkerFormatter
    {
        /// <summary>
        /// How the price axis labels show prices: the fractional part only, or the price scaled
        /// to the step between labels.
        /// </summary>
        public enum CurrencyUIYLabels
        {
            Sub,
            Scale,
        }

        public enum Precision
        {
            Normal,
            PerCent,
            ByPanel,
            Scaled,
        }

        public CurrencyUIYLabels CurrencyUI = CurrencyUIYLabels.Scale;
        public Precision AutoPrecision = Precision.Normal;

        /// <summary>
        /// Label format; each "x" stands for the price.
        /// </summary>
        public string Format = "x";
        public string CurrencyLabel = string.Empty;
        public Func<string, string> MessageFormatter = s => s;
    }
}
