using System;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// A strategy's view of one of its open trades: the trade the trading manager keeps, read as it is now.
	/// </summary>
	sealed class ValbeZaTradeWrapper : ITrade
	{
		private readonly ITradingTrade _trade;
		private readonly ITradingManager _manager;

		public ValbeZaTradeWrapper(ITradingTrade trade, ITradingManager manager)
		{
			_trade = trade;
			_manager = manager;
		}

		public PositionType OriginPositionType => _trade.OriginType;
		public int Volume => Math.Abs(_trade.Quantity);
		public ITimeFrame TimeFrame => _trade.TimeFrame;
		public string Url { get { return _trade.Url; } set { } }
		public double Commission => _trade.Commission;
		public bool IsAutoFlattened { get { return _trade.IsAutoFlattened; } set { _trade.IsAutoFlattened = value; } }
		public double ProfitPercentWithCommission => _trade.ProfitLossPercent;
		public int Id => _trade.Id;
		public double AvgPrice => _trade.Price;
		public IInstrument Instrument => _trade.Instrument;
		public PositionType PositionType => _trade.Quantity > 0 ? PositionType.Long : _trade.Quantity < 0 ? PositionType.Short : PositionType.Flat;
		public int Quantity => Math.Abs(_trade.Quantity);
		public double OpenProfitLoss => _trade.OpenProfitLoss;
		public DateTime CreatedDateTime => _trade.CreatedDateTime;
		public DateTime ExitDateTime => _trade.Expiration;
		public double ExitPrice => _trade.ExitPrice;
		public double ClosedProfitLoss => _trade.ClosedProfitLoss;
		public double ProfitLoss => _trade.ProfitLoss;
		public string ExitReason => _trade.ExitReason;
		public string EntryReason { get { return _trade.EntryReason; } set { } }
		public double ProfitCurrency => _trade.OpenProfitLoss;
		public double ProfitPercent => _trade.OpenProfitLossPercent;
		public double ProfitPoints => _trade.CalculateOpenProfitLoss(_trade.QuotePrice, TradePerformanceViewType.Ticks);

		public void CloseTrade(bool bManually)
		{
			_manager.CloseTrade(_trade, bManually);
		}

		[Obsolete("Use double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType)")]
		public double GetProfitLoss(double marketPrice, PerformanceUnit performanceUnit)
		{
			return GetProfitLoss(marketPrice, performanceUnit == PerformanceUnit.Percent ? TradePerformanceViewType.Percent : performanceUnit == PerformanceUnit.Points ? TradePerformanceViewType.Ticks : TradePerformanceViewType.Amount);
		}

		public double GetProfitLoss(double marketPrice, TradePerformanceViewType viewType)
		{
			return _trade.CalculateOpenProfitLoss(marketPrice, viewType);
		}
	}
}
