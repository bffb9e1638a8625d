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
        /// Date and value as loaded; both can be set.
        /// </summary>
        public DateTime Date { get => date; set { date = value; } }
        public double Value { get => this.value; set { this.value = value; } }
    }
}
