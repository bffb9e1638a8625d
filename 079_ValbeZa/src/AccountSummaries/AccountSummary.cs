/*
 * Holds one account's balance figures in a single currency as plain mutable fields; nothing here
 * computes or checks a value, so callers set and read them directly.
 */
using ValbeZa.Plugins;

namespace AccountSummaries
{
	internal sealed class AccountSummary
	{
		public string AccountName;

		public Currencies CurrencyCode;

		public double CashBalance;

		public double StockMarketValue;

		public double OptionMarketValue;

		public double UnrealizedPnl;

		public double RealizedPnl;

		public double GrossPositionValue;

		public double MaintenanceMargin;

		public bool IsUpdated;

		public string Account;

		private double netLiquidationByCurrency;

		private double netLiquidation;

		private double otherValue;

		/// <summary>
		/// Both net liquidation figures are plain get/set wrappers over separate private fields, so
		/// setting one never changes the other.
		/// </summary>
		public double NetLiquidationByCurrency
		{
			get { return netLiquidationByCurrency; }
			set { netLiquidationByCurrency = value; }
		}

		public double NetLiquidation
		{
			get { return netLiquidation; }
			set { netLiquidation = value; }
		}
	}
}
