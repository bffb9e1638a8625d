/*
 * Shows a grid ranking journal items by tag or by strategy tag. Update copies the data into a list
 * and prepares two lazily built tables, one per grouping. A table is therefore built only when
 * first shown, and at most once per Update. reset binds the table selected by UseTags through the
 * binding source, running on the UI thread. The context-menu handlers copy the grid to the
 * clipboard, passing the current cell's alignment, or -1 when no cell is current.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using ValbeZa.Controls;
using ValbeZa.Helper;

#endregion

namespace ValmeTor.TradingJournal.Summary
{
	internal partial class CtlStrategyRanking : SummaryControl
	{
		private readonly BindingSource bindingSource = new BindingSource();

		#region Tag Rankings
		internal bool UseTags { get; set; }

		private static System.Data.DataTable RankTrades(IEnumerable<TradingJournalItem> journalCollection, bool useTags)
		{
			var tradesPerTags = useTags
				? journalCollection.GroupBy(item => item.Tag)
				: journalCollection.GroupBy(item => (object)item.StrategyTag);

			var table = new System.Data.DataTable { };

			table.Columns.Add(useTags ? "Tag" : "Strategy", typeof(object));
			table.Columns.Add("Sign", typeof(object));
			table.Columns.Add("", typeof(object));
			table.Columns.Add("Trades", typeof(object));
			table.Columns.Add("Profit", typeof(object));
			table.Columns.Add("N", typeof(object));

			tradesPerTags.ToList().ForEach(g =>
			{
				var trades = 0;
				var profit = g
					.GroupBy(t => t.TradeState?.Id)
					.Sum(y =>
					{
						// Sum enumerates the per-trade groups once, so this counter ends as the
						// number of distinct trade ids in the group.
						trades++;
						return y.First().ProfitValue;
					});

				// Row columns: key, absolute profit, a "Profit" or "Loss" label (zero counts as
				// loss), the count with the average per trade, the signed profit, and the count.
				// For example, trades of +200 and -50 give 150, "Profit" and "2 (75)".
				table.Rows.Add(new object[] { g.Key, Math.Abs(profit), profit > 0 ? "Profit" : "Loss", trades + " (" + (trades != 0 ? (profit / (double)trades) : 0.0) + ")", profit, trades });
			});

			// Sorting the default view ascending by signed profit puts the largest loss first. The
			// bound view follows this order; the table rows keep their group order.
			table.DefaultView.Sort = "Profit";

			return table;
		}
		#endregion

		#region Constructors

		public CtlStrategyRanking(ICore core) : base(core)
		{
			#region Init components
			InitializeComponent();

			#endregion
		}

		#endregion

		/// <summary>
		/// This stays null until the first Update; a reset before that fails on the lookup and only
		/// logs the exception.
		/// </summary>
		private Dictionary<bool, Lazy<System.Data.DataTable>> _ranked;

		#region SummaryControl Members
		public override void Update(IEnumerable<TradingJournalItem> data)
		{
			// The list snapshot gives both lazy tables the same fixed items, even if data is a
			// single-pass sequence.
			IList<TradingJournalItem> journal = data.ToList();

			_ranked = new Dictionary<bool, Lazy<System.Data.DataTable>>
			{
				{ true, new Lazy<System.Data.DataTable>(() => RankTrades(journal, true)) },
				{ false, new Lazy<System.Data.DataTable>(() => RankTrades(journal, false)) }
			};

			reset();
		}

		private void reset()
		{
			try
			{
				Action d = delegate
				{
					// Reading Value builds the selected table the first time it is needed after an
					// Update.
					bindingSource.DataSource = _ranked[UseTags].Value;
					dataGridView1.DataSource = bindingSource;
				};

				if (InvokeRequired)
					Invoke(d);
				else
					d();
			}
			catch (Exception ex)
			{
				Core?.Log?.InfoException("TradingJournal", ex);
			}
		}
		#endregion
		private System.ComponentModel.IContainer components;
		private AlroniaDataGridView dataGridView1;
		private Nevron.UI.WinForm.Controls.NContextMenu cMSValbeZa;
		private Nevron.UI.WinForm.Controls.NCommand cmdCopy;
		private Nevron.UI.WinForm.Controls.NCommand copyHeaders;

		private void CmdCopy_CommandClicked(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			var currentCell = dataGridView1.GetCurrentCell();
			dataGridView1.CopyToClipboard(currentCell != null ? (int)currentCell.Style.Alignment : -1);
		}

		private void cmdCopyHeaders_CommandClicked(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
		{
			var currentCell = dataGridView1.GetCurrentCell();
			dataGridView1.CopyToClipboard(currentCell != null ? (int)currentCell.Style.Alignment : -1, true);
		}

		/// <summary>
		/// Copies with headers, exactly like the copy-headers command.
		/// </summary>
		private void cMSValbeZa_MouseDown(object sender, MouseEventArgs e)
		{
			var currentCell = dataGridView1.GetCurrentCell();
			dataGridView1.CopyToClipboard(currentCell != null ? (int)currentCell.Style.Alignment : -1, true);
		}
		
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					// Clearing the data source detaches the grid from the ranking table before the
					// components are disposed.
					bindingSource.DataSource = null;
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
