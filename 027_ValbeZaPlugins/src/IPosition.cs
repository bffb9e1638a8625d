using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Contract for one open position as the platform reports it; every member is read-only, so
	/// plug-ins observe positions but never change them through this interface.
	/// </summary>
	public interface IPosition
	{
		/// <summary>
		/// The unique account trade ID (returned from the Broker)
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Only a getter is declared; nothing here says which time zone the value uses.
		/// </summary>
		DateTime CreatedDateTime { get; } 

		/// <summary>
		/// The average price of all fills in this position
		/// </summary>
		double AvgPrice { get; }

		/// <summary>
		/// Specifies the instrument of these fills
		/// </summary>
		IInstrument Instrument { get; }

		/// <summary>
		/// Specifies the type of position (PositionType) 
		/// </summary>
		PositionType PositionType { get; }

		/// <summary>
		/// Specifies the number of shares/contracts that were filled in this position
		/// </summary>
		int Quantity { get; }

		/// <summary>
		/// Specifies the open profit or loss of this position (in $ CUR)
		/// </summary>
		double OpenProfitLoss { get; }

		/// <summary>
		/// The profit/loss of this position (in $ CUR)
		/// </summary>
		double ProfitCurrency { get; }

		/// <summary>
		/// The profit/loss of this position as a ratio (in %)
		/// </summary>
		double ProfitPercent { get; }

		/// <summary>
		/// The profit/loss of this position as a difference in target/stop (in $ POINT)
		/// </summary>
		double ProfitPoints { get; }

		/// <summary>
		/// Returns profit or loss using passed market price
		/// </summary>
		[Obsolete("Use double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType)")]
		double GetProfitLoss(double marketPrice, PerformanceUnit performanceUnit);

		/// <summary>
		/// Preferred overload; the other one is marked Obsolete and kept only so existing callers
		/// still compile, so new code should pass a TradePerformanceViewType.
		/// </summary>
		double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType);
	}
}
