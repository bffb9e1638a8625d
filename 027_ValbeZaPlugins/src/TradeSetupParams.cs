using System;



namespace ValbeZa.Plugins
{
    /// <summary>
    /// Plain holder of one trade's setup values: entry order, initial, hard and soft stops, and up
    /// to three targets, each with price, size and state. It runs no checks, so ranges and
    /// consistency between prices and sizes are up to the code that fills and reads it. The
    /// Fix-tick stop fields sit beside the stop prices without being derived from them here, so
    /// changing one does not update the other.
    /// </summary>
    public class TradeSetupParams
    {
        /// <summary>
        /// The id of the trade this params belong to.
        /// </summary>
        public int TradeId { get; set; }
        
        /// <summary>
        /// The id of the (entry) order this params belong to.
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// Time this Setup took place.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Reason for the entry.
        /// </summary>
        public string EntryReason { get; set; }

        /// <summary>
        /// Desired position size (in shares).
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// Initial price of the (entry) order. No matter the strategy.
        /// </summary>
        public double Price { get; set; }

        /// <summary>
        /// Strategy of the Stop.
        /// </summary>
        public string InitialStopStrategy { get; set; }

        /// <summary>
        /// Stops price.
        /// </summary>
        public double InitialStopPrice { get; set; }

        /// <summary>
        /// Strategy of the Hard Stop.
        /// </summary>
        public string HardStopStrategy { get; set; }

        /// <summary>
        /// Price of the Hard Stop
        /// </summary>
        public double HardStopPrice { get; set; }

        /// <summary>
        /// True if the Hard Stop is Stop-Limit, False if it's Stop
        /// </summary>
        public bool IsStopHalt { get; set; }

        /// <summary>
        /// Strategy of the Soft Stop.
        /// </summary>
        public string SoftStopStrategy { get; set; }

        /// <summary>
        /// Price of the Soft Stop
        /// </summary>
        public double SoftStopPrice { get; set; }
        /// <summary>
        /// True if the Soft Stop is Stop-Limit, False if it's Stop
        /// </summary>
        public bool IsSoftStopHalt { get; set; }

        /// <summary>
        /// Strategy of the Target.
        /// </summary>
        public string TargetStrategy { get; set; }

        /// <summary>
        /// Price of the first Target.
        /// </summary>
        public double Target1Price { get; set; }

        /// <summary>
        /// Size used for the first Target.
        /// </summary>
        public int Target1Size { get; set; }

        /// <summary>
        /// State of this target.
        /// </summary>
        public OrderState Target1State { get; set; }

        /// <summary>
        /// Price of the second Target.
        /// </summary>
        public double Target2Price { get; set; }

        /// <summary>
        /// Size used for the second Target.
        /// </summary>
        public int Target2Size { get; set; }

        /// <summary>
        /// State of this target.
        /// </summary>
        public OrderState Target2State { get; set; }

        /// <summary>
        /// Price of the third target.
        /// </summary>
        public double Target3Price { get; set; }

        /// <summary>
        /// Size used for the third target.
        /// </summary>
        public int Target3Size { get; set; }

        /// <summary>
        /// State of this target.
        /// </summary>
        public OrderState Target3State { get; set; }

        #region Manual Overrides
        /// <summary>
        /// If the OrderSize has been modified manually, these should be true.
        /// </summary>
        public bool OrderSizeOverruled { get; set; }
        /// <summary>
        /// If the TargetSize has been modified manually, these should be true.
        /// </summary>
        public bool TargetSizeOverruled { get; set; }
        /// <summary>
        /// Price at which manual trailing of the hard stop to break-even after the given number of risks should take effect.
        /// </summary>
        public double HardTrailtoBreakEvenAfterNRisksPrice { get; set; }
        #endregion

        #region Ticks
        /// <summary>
        /// Ticks between the current middle and the stops price.
        /// </summary>
        public int FixTickInitialStop { get; set; }
        /// <summary>
        /// Ticks between the current middle and the hard stops price.
        /// </summary>
        public int FixTickHardStop { get; set; }
        /// <summary>
        /// Ticks between the current middle and the soft stops price.
        /// </summary>
        public int FixTickSoftStop { get; set; }
        #endregion
    }
}
