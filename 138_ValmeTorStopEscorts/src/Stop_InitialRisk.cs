/*
 * Computes a fixed stop at the setup's entry price, moved away by the initial entry-to-stop
 * distance scaled by RiskFactor, on the losing side for the trade direction.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using System;
using System.ComponentModel;
using ValmeTor.Base;

namespace ValmeTor.StopEscorts {
	public class Stop_InitialRisk : StopBase {

		public Stop_InitialRisk(): base() {}

		protected override void OnInit() {}

		protected override void OnCalculate() {}

		protected override Boolean InitializeParameters(Object parent, IPreferenceManager preferenceManager, String analyzerSession) {
			return true;
		}

		protected override Double GetCurrentStrategyStopPrice(Double currentStopPrice,
                                                              IPreferenceManager preferenceManager,
                                                              Setup setUp,
                                                              StrategyFeeder strategyFeeder) {
			double entry = setUp.GetEntryPrice();
			// Example: entry 100, InitialStop 98, RiskFactor 1.5 gives risk 3. Math.Abs keeps the
			// offset positive whichever side InitialStop sits.
			double risk = Math.Abs(entry - setUp.InitialStop) * RiskFactor;
			// Sell puts the stop above entry (103); any other direction is treated as a buy (97).
			return setUp.tradeDirection == TradeDirection.Sell ? entry + risk : entry - risk;
		}

		public override void Reset() {}

		public override Object CloneEscort() {
			// Copies both input parameters, so the clone yields the same stop price.
			return new Stop_InitialRisk { RiskFactor = RiskFactor, CalculateOnPriceChange = CalculateOnPriceChange };
		}

		#region implements IStopEscort
		/// <summary>
		/// The returned price depends only on the setup and RiskFactor, never on currentStopPrice
		/// or the feeder.
		/// </summary>
		public override Boolean IsFixStop {
			get { return true; }
		}
		#endregion

		#region parameters
		/// <summary>
		/// A RiskFactor of 0 puts the stop exactly at the entry price.
		/// </summary>
		[InputParameter]
		[Description("InitialRisk * Riskfactor")]
		public Double RiskFactor { get; set; }

		[InputParameter]
		[Description("CalculateOnPriceChange")]
		public override Boolean CalculateOnPriceChange { get; set; }
		#endregion

	}
}
