#region Using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.Controls;

#endregion

namespace ValmeTor.TradingJournal.TradeCollection
{
	internal partial class CtlTradeView : AlroniaBaseUserControl
	{
		#region Private Variables
		private readonly ICore _core;
		private readonly IList<TradingJournalItem> _item;
		#endregion

		#region Controls
		private System.ComponentModel.IContainer components;
		private Panel panel1;
		private SplitContainer splitContainer1;
		private PictureBox pictureBoxAction;
		private PictureBox pictureBoxInstrument;
		private Label labelStrategy;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
		private AlroniaButton actionButton;
		private Label label12;
		#endregion

		#region Constructors

		public CtlTradeView(ICore core, IList<TradingJournalItem> item)
		{
			#region Init components
			InitializeComponent();

			#endregion
			_core = core;
			_item = item;
			UpdateUi();
		}

		#endregion

		#region Private Methods

		private void UpdateUi()
		{
			// Lists every execution of the item, ordered by Rnr, one line each, giving its local
			// time, action, quantity, contract description and price.
			var details = from i in _item
						  orderby i.Rnr
						  select i.Execution
							  into exec
							  let text =
								  exec.Action + " " + exec.Quantity + " " + exec.ContractSpecification.FullDescription +
								  " @ " + exec.Price
							  let time = LocalizeDateTime(exec.Time)
							  select Utilities.Format(time, text);

			// Filled before the null check on Trade, so the execution list shows even when no
			// trade is available yet.
			Entry.Text = string.Join("\n", details);

			var trade = Trade;

			// Safety check: No trade available yet (e.g. trade is still open)
			if (null == trade) return;

			// Add some other interesting information
			pictureBoxAction.Image = trade.Action == OrderDirection.Buy ? Properties.Resources.Trade_Buy : Properties.Resources.Trade_Sell;
#if UNRESOLVED_API
			pictureBoxInstrument.Image = trade.Instrument.GetIcon();
#endif

			Name.Text = trade.Instrument.Symbol;
			Description.Text = trade.Instrument.Name;
			openedAt.Text = LocalizeDateTime(trade.Entry.LastChange).ToString("F");

			labelStrategy.Text = trade.Strategy;
			MaxSlippage.Text = trade.MaxSlippage.ToString();
			SamplingError.Text = trade.SamplingError.ToString();
			Orders.Text = trade.EntryOrders.Count.ToString();
			Signal.Text = trade.Signal;

			r2r1th.Text = trade.RiskRewardRatio.ToString();
			rar1th.Text = String.Format("{0:0.#}%", 100.0 * trade.ReturnOnRisk);
			// Risk as a percentage of the cost quantity, e.g. risk 50 on cost 1000 gives 100.0 /
			// 1000 * 50 = "5%".
			riskSize.Text = String.Format("{0:0.#}%", 100.0 / trade.Cost.Quantity * trade.InitialRisk.Quantity);
			rewardSize.Text = String.Format("{0:0.#}%", 100.0 / trade.Cost.Quantity * trade.InitialReward.Quantity);

			mfe1.Text = FormatDurationAndPercent(trade.MFE, trade.MFE_perc);

			mae1.Text = FormatDurationAndPercent(trade.MAE, trade.MAE_perc);

			etd1.Text = FormatDurationAndPercent(trade.ETD, Double.NaN);

			bop1.Text = FormatDurationAndPercent(trade.BOP, Double.NaN);

			runup1.Text = FormatDurationAndPercent(trade.Runup, Double.NaN);

			drawdown1.Text = FormatDurationAndPercent(trade.Drawdown, Double.NaN);

			// R and RR multiples are shown only when the profit is below the initial risk profit;
			// otherwise all four fields read "n/a".
			if (trade.Profit.Profit < trade.InitialRisk.Profit)
			{
				r1.Text = FormatDurationAndPercent(trade.LastChangeDateTime, trade.RMultiple);

				rr1.Text = FormatDurationAndPercent(trade.LastChangeDateTime, trade.RRMultiple);
			}
			else
			{
				r1.Text = r2.Text = rr1.Text = rr2.Text = "n/a";
			}

			// NaN marks a missing uncollected P&L, and the field is greyed out; any other value is
			// highlighted in magenta.
			if (!double.IsNaN(trade.PL_not_collected))
			{
				var magenta = Color.Magenta;
				label1.ForeColor = magenta;
				PLnotCollected.ForeColor = magenta;
				// The percentage divides by cost quantity times the minimum increment, so a zero
				// in either factor yields infinity or NaN in the text.
				PLnotCollected.Text = String.Format("{0} ({1:0.#}%)", Math.Round(trade.PL_not_collected, 2), 100.0 * trade.PL_not_collected / (trade.Cost.Quantity * trade.Instrument.TickSize));
			}
			else
			{
				var col = Color.DimGray;
				label1.ForeColor = col;
				PLnotCollected.ForeColor = col;
				PLnotCollected.Text = "n/a";
			}

			PlAbs.ForeColor = trade.Profit.AbsoluteProfit.GetColor();
			PlAbs.Text = Math.Round(trade.Profit.AbsoluteProfit, 2).ToString();

			PlPerc.ForeColor = trade.Profit.Profit.GetColor();
			PlPerc.Text = String.Format("{0:0.#}%", 100.0 * trade.Profit.Profit);
		}

		/// <summary>
		/// A duration relative to the core's current time is prefixed when b is above 1E-09 or NaN;
		/// zero and negative values show the percentage alone, NaN (no percentage) the duration alone.
		/// </summary>
		private string FormatDurationAndPercent(DateTime a, double b)
		{
			string empty = string.Empty;
			// Written as a negated comparison so that NaN, which fails every comparison, keeps the
			// duration.
			if (!(b <= 1E-09))
			{
				TimeSpan t = a - _core.Time.Now();
				empty = Utilities.FormatDuration(t) + "  ";
			}
			// b is scaled to a percent with one optional decimal, e.g. 0.256 gives "25.6%".
			return double.IsNaN(b) ? empty.TrimEnd() : empty + String.Format("{0:0.#}%", 100 * b);
		}

		/// <summary>
		/// A journal time (kept in UTC unless marked local) in this machine's local time.
		/// </summary>
		private static DateTime LocalizeDateTime(DateTime time)
		{
			return time.Kind == DateTimeKind.Local ? time : DateTime.SpecifyKind(time, DateTimeKind.Utc).ToLocalTime();
		}

		private void OnRefreshClick(object a, EventArgs b)
		{
			UpdateUi();
		}

		private void OnCloseTradeClick(object a, EventArgs b)
		{
#if UNRESOLVED_API
			Trade.CloseTrade(true);
#endif
		}

		private void OnChartClick(object a, EventArgs b)
		{
#if UNRESOLVED_API
			Trade.DoChart();
#endif
		}
		#endregion

		#region Properties
		/// <summary>
		/// The trade of the first item stands for the whole view; an empty item list throws here.
		/// </summary>
		public Trade Trade
		{
			get
			{
				return _item[0].TradeInternal;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			try
			{

				if (disposing)
				{
					//Clean up resources here.
					if (null != components)
					{
						components.Dispose();
					}
				}

			}
			finally
			{
				//Always call the base implementation.
				base.Dispose(disposing);
			}
		}

	}
}
