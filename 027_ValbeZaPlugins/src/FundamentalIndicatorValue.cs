using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Pairs a fundamental indicator value with the date it applies to.
    /// </summary>
    public class FundamentalIndicatorValue
    {
        private DateTime date;
        private double value;

        public FundamentalIndicatorValue(DateTime date, double value)
        {
            this.date = date;
            this.value = value;
        }

        /// <summary>
        /// The setter returns at once, so values are set only through the constructor.
        /// </summary>
        public DateTime Date { get => date; set { return; } }
        public double Value { get => 0; set { return; } }
    }
}
