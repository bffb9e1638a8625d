using System.Runtime.Versioning;
namespace ValbeZa.API
{
	/// <summary>
	/// Defines the bars lookback behavior for strategies to limit the references to the data to [256] bars back.
	/// </summary>
	public enum MaximumBarsLookBack
	{
		/// <summary>
		/// An infinite bar lookback results in strategy that checks for entry/exit conditions after every bar a new bar
		/// is received since it needs to have access to all available data.
		/// </summary>
		Infinite,
		/// <summary>
		/// Limits the lookback to only 256 bars; this allows for orders to be managed on intrabar events without having
		/// to process the historical data at the start of a strategy
		/// </summary>
		TwoHundredFiftySix
	}
}
