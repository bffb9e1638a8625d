using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// Empty trade wrapper which can be used for plugin developers to access attributes of the Empty Trade
	/// </summary>
	sealed class ValbeZaEmptyTradeWrapper : ITrade
	{
        private readonly IInstrument mInstrument;
        /// <summary>
        /// ctor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZaEmptyTradeWrapper(IInstrument instrument)
		{
			mInstrument = instrument;
		}

        /// <summary>
        /// The type of the position (Long or Short)
        /// </summary>
        /// <value>The type of the position.</value>
        public PositionType OriginPositionType => PositionType.Flat;

	    /// <summary>
		/// Returns the number of contracts
		/// </summary>
		/// <value>The volume.</value>
        public int Volume => 0;

	    /// <summary>
		/// TimeFrame of the Trade
		/// </summary>
		/// <value>The time frame.</value>
        public ITimeFrame TimeFrame => null;

	    /// <summary>
		/// URL (e.g. broker URL)
		/// </summary>
        public string Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
		/// Commission which was paid/received
		/// </summary>
		/// <value>The commission.</value>
        public double Commission => 0;

	    /// <summary>
		/// Indicator, if position was flattened automatically
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance was flattened automatically; otherwise, <c>false</c>.
		/// </value>
        public bool IsAutoFlattened { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
		/// Current Profit in Percent of the Position with the latest price + commission
		/// </summary>
        public double ProfitPercentWithCommission => 0;

	    /// <summary>
		/// Allows closing the trade manually
		/// </summary>
		/// <param name="bManually">indicates whether the trade is closed manually</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseTrade(bool bManually) { }

		#region ISimpleTrade Members

		/// <summary>
		/// Unique identifier
		/// </summary>
        public int Id => 0;

	    /// <summary>
		/// Average price of all positons
		/// </summary>
        public double AvgPrice => 0;

	    /// <summary>
		/// Associated Instrument
		/// </summary>
        public IInstrument Instrument => mInstrument;

	    /// <summary>
		/// Long or Short positon
		/// </summary>
        public PositionType PositionType => PositionType.Flat;
        /// <summary>
		/// Total amount of all open positions
		/// </summary>
        public int Quantity => 0;

	    /// <summary>
		/// Absolute open profit/loss
		/// </summary>
        public double OpenProfitLoss => 0;

	    /// <summary>
		/// Timestamp at which the trade was entered
		/// </summary>
        public DateTime CreatedDateTime => DateTime.MinValue;

	    /// <summary>
		/// Timestamp at which the trade was exited
		/// </summary>
        public DateTime ExitDateTime => DateTime.MinValue;

	    /// <summary>
		/// Price at which the trade was exited
		/// </summary>
        public double ExitPrice => 0;

	    /// <summary>
		/// Absolute closed profit/loss
		/// </summary>
        public double ClosedProfitLoss => 0;

	    /// <summary>
		/// Absolute profit/loss (Sum of open and closed profit/loss
		/// </summary>
        public double ProfitLoss => 0;

	    /// <summary>
		/// Reason why the position was exited (e.g. stop hit or manually)
		/// </summary>
        public string ExitReason => null;

	    /// <summary>
		/// Reason why the position was entered (e.g. signal name)
		/// </summary>
        public string EntryReason { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
		/// Profit in currency not considering commissions/Fees (in documents referred as "RuleOfLaw" or "safe")
		/// </summary>
        public double ProfitCurrency => 0;

	    /// <summary>
		/// Profit in percent not considering commissions/Fees  (in documents referred as "RuleOfLaw" or "safe")
		/// </summary>
        public double ProfitPercent => 0;

	    /// <summary>
		/// Profit in points not considering commissions/Fees  (in documents referred as "RuleOfLaw" or "safe")
		/// </summary>
        public double ProfitPoints => 0;

	    /// <summary>
		/// Profit based on the given PerformanceUnit.
		/// </summary>
		/// <param name="performanceUnit">performance unit for which the profit needs to be fetched</param>
		/// <param name="marketPrice">current market price of the instrument</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("Use double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType)")]
		public double GetProfitLoss(double marketPrice, PerformanceUnit performanceUnit)
		{
			// This always returns 0, whatever the market price or performance unit. Callers get no
			// profit figure from it.
			return 0;
		}

        /// <summary>
        /// This is the overload that the Obsolete message above points to. Like the old one, it
        /// returns 0 for every input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType)
		{
			return 0;
		}

        #endregion

        #region General overrides
        /// <summary>
        /// This Equals is true only when the argument is also an empty trade wrapper. Null and
        /// any other trade give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            return obj is ValbeZaEmptyTradeWrapper;
        }

        /// <summary>
        /// Every instance hashes to 0. Hash-based collections therefore put all wrappers in one
        /// bucket.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// ToString returns null, not a string. Code that formats or concatenates the result must
        /// handle null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
        #endregion
    }
}
