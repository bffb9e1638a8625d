using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// A wrapper class around Trade State. Can be used to detecting state changes and for logging purposes.
	/// </summary>
	sealed class ValbeZaTradeStateWrapper : ITradeState
	{
        /// <summary>
        /// The trade and the state given to the constructor; Equals compares them.
        /// </summary>
        private ITrade mTrade;
        private ITradingTradeState mState;
        /// <summary>
        /// basic constructor
        /// </summary>
        /// <param name="trade">some ITrade object</param>
        /// <param name="state">one of the states that the trade can have</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValbeZaTradeStateWrapper(ITrade trade, ITradingTradeState state) 
		{ 
            mTrade = trade;
            mState = state;
		}
		
		/// <summary>
		/// Gets a system wide unique Identifier of this object
		/// </summary>
		/// <value>The Id.</value>
        public int Id => 0;

        /// <summary>
        /// This explicit ITradeState.Trade and the public Trade property below both return null.
        /// Code sees null whether or not it casts to the interface.
        /// </summary>
        ITrade ITradeState.Trade => null;

        /// <summary>
		/// current associated Instrument
		/// </summary>
		/// <value>The Instrument.</value>
        public IInstrument Instrument => null;

		/// <summary>
		/// current associated TimeFrame
		/// </summary>
		/// <value>The TimeFrame.</value>
        public ITimeFrame TimeFrame => null;

	    /// <summary>
		/// Timestamp (oldest) at which the orders entered the market
		/// </summary>
		/// <value>The entry timestamp.</value>
        public DateTime EntryTimestamp => default(DateTime);

        /// <summary>
		/// Reason why the position of this state was entered (e.g. signal name)
		/// </summary>
		/// <value>The text of the entry reason.</value>
        public string EntryReason => null;

	    /// <summary>
		/// Entry price (in case there were multiple entries the average of all entries) (for partially filled orders, this equals the average of the already filled entries)
		/// </summary>
		/// <value>The entry price.</value>
        public double EntryPrice => 0;

	    /// <summary>
		/// Timestamp (youngest) at which the orders for partial enries were exited
		/// </summary>
		/// <value>The exit timestamp.</value>
        public DateTime ExitTimestamp => default(DateTime);

        /// <summary>
		/// Reason why the position of this state was exited (e.g. stop hit or manually)
		/// </summary>
		/// <value>The text of the exit reason.</value>
        public string ExitReason => null;

	    /// <summary>
		/// Exit price (in case there were multiple exits the average of all exits) (for partially filled orders, this equals the average of the already filled exits)
		/// </summary>
		/// <value>The exit price.</value>
        public double ExitPrice => 0;

	    /// <summary>
		/// Current market price of the instrument
		/// </summary>
		/// <value>The price.</value>
        public double Price => 0;

	    /// <summary>
		/// Position type as defined by the state of the trade
		/// </summary>
		/// <value>The position.</value>
        public PositionType Type => default(PositionType);

        /// <summary>
		/// Contracts (for partial entries this returns the so far entered quantity)
		/// </summary>
		/// <value>The quantity.</value>
        public int Quantity => 0;

	    /// <summary>
		/// Absolute closed profit/loss
		/// </summary>
        public double ClosedProfitLoss => 0;

	    /// <summary>
		/// Commission of this position
		/// </summary>
		/// <value>The commission.</value>
        public double Commission => 0;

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
		/// Reference to the Account, holding this trade
		/// </summary>
        public IAccount Account => null;

	    /// <summary>
		/// URL (e.g. broker URL)
		/// </summary>
        public string Url { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

	    /// <summary>
		/// Trading state of the trade
		/// </summary>
        public ITradingTradeState State { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

        /// <summary>
        /// The setter discards its value, so the getter still returns null after any assignment.
        /// State above behaves the same way.
        /// </summary>
        public ITrade Trade { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        #region General overrides

        /// <summary>
		/// Determines whether the specified <see cref="object"/> is equal to the current object.
		/// </summary>
		/// <param name="obj">The <see cref="object"/> to compare with the current object.</param>
		/// <returns>
		/// true if the specified <see cref="object"/> is equal to the current object; otherwise, false.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Only another wrapper holding the same trade and state is equal; null and other types are not.
            ValbeZaTradeStateWrapper other = obj as ValbeZaTradeStateWrapper;
            return !ReferenceEquals(other, null) && Equals(mTrade, other.mTrade) && Equals(mState, other.mState);
        }

		/// <summary>
		/// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // The hash is the constant 0 for every instance. This stays consistent with Equals.
            return 0;
        }

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // ToString returns null, so logging code that uses it must handle a null string.
            return null;
        }

        /// <summary>
		/// Determines whether is the same as
		/// </summary>
		/// <param name="w1">The w1.</param>
		/// <param name="w2">The w2.</param>
		/// <returns>
		///   <c>true</c> if [is same as] [the specified w1]; otherwise, <c>false</c>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(ValbeZaTradeStateWrapper w1, ValbeZaTradeStateWrapper w2)
        {
            // Two nulls are equal; otherwise the comparison is delegated to Equals.
            if (ReferenceEquals(w1, null))
                return ReferenceEquals(w2, null);
            return w1.Equals(w2);
        }

        /// <summary>
		/// Determines whether [is not same as] [the specified w1].
		/// </summary>
		/// <param name="w1">The w1.</param>
		/// <param name="w2">The w2.</param>
		/// <returns>
		///   <c>true</c> if [is not same as] [the specified w1]; otherwise, <c>false</c>.
		/// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(ValbeZaTradeStateWrapper w1, ValbeZaTradeStateWrapper w2)
        {
            // This operator is the negation of ==.
            return !(w1 == w2);
        }
		#endregion
	}
}
