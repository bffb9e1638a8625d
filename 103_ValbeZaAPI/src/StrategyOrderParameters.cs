/*
 * Holds the settings of one order as plain settable properties; no checks tie price, stop price,
 * quantity or type together.
 */
using System;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Order Properties.
    /// </summary>
    public class StrategyOrderParameters
    {

        public OrderDirection Direction { get; set; }

        public OrderMode Mode { get; set; }

        public OrderType Type { get; set; }

        /// <summary>
        /// Nullable, so it can stay unset instead of true or false.
        /// </summary>
        public bool? LiveUntilCancelled { get; set; }

        public int Quantity { get; set; }

        public double Price { get; set; }

        public double StopPrice { get; set; }

        public string SignalName { get; set; }

        public IInstrument Instrument { get; set; }

        public ITimeFrame TimeFrame { get; set; }

        public string FromEntrySignal { get; set; }

        /// <summary>
        /// Starts true, so the outside-hours flag is on unless a caller clears it.
        /// </summary>
        private bool _OutsideRegularTrading = true;

        public bool IsOutsideRegularTradingHours
        {
            get { return _OutsideRegularTrading; }
            set { _OutsideRegularTrading = value; }
        }
    }
}
