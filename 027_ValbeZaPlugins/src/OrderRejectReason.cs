namespace ValbeZa.Plugins
{
	/// <summary>
	/// None marks absence of a rejection, not a reason.
	/// </summary>
	public enum OrderRejectReason
	{
		// transient flag referencing absence of exceptional circumstances
		None,

		// option prices are outside of a certain price interval
		IncorrectPrice,

		// option stock prices are outside of a allowed interval
        PriceOutOfRange,

		// broker ext. rejection reason
		OrderLimitReached,

		// stock buying power expended
		MarginExceeded,
		/// <summary>
		/// Members after the commented ones follow declaration order.
		/// </summary>
		TifNotSupported,
		InstrumentChanged,

		MarketClosed,
		NotEnoughMoney
	}
}
