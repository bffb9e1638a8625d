using System;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Statistics;
using ValbeZa.Plugins.Utils;
using ValbeZa.Plugins.Values;

namespace ValbeZa.Helper.TradingManager.Statistics
{
    /// <summary>
    /// Defines a helper class that provides functionality of binding &lt;see cref="IStatisticProvider"/>
    /// summary report to &lt;see cref="DataGridView"/> controls.
    /// </summary>
    public sealed partial class SummaryController
    {
        private readonly int indexTradesAll;
        private readonly int indexTradesLong;
        private readonly int indexTradesShort;
        private readonly IStatisticProvider provider;
        private readonly DataGridView grid;

        /// <summary>
        /// Create the new instance of &lt;see cref="SummaryController"/>.
        /// </summary>
        /// <param name="provider">Statistic results provider</param>
        /// <param name="dgv">Bound &lt;see cref="DataGridView"/></param>
        public SummaryController(IStatisticProvider provider, DataGridView dgv)
            : this(provider, dgv, -1, -1, -1)
        {
        }

        /// <summary>
        /// Create the new instance of &lt;see cref="SummaryController"/> with specific indexes
        /// of all, long and short trades.
        /// </summary>
        /// <param name="provider">Statistic results provider</param>
        /// <param name="dgv">Bound &lt;see cref="DataGridView"/></param>
        public SummaryController(IStatisticProvider provider, DataGridView dgv, int indxTrdA, int indxTrdL, int indxTrdS)
        {
            this.provider = provider;
            grid = dgv;
            indexTradesAll = indxTrdA;
            indexTradesLong = indxTrdL;
            indexTradesShort = indxTrdS;
            this.provider.ProgressChanged += OnProviderChanged;
        }

        private void OnProviderChanged(object sender, EventArgs e)
        {
            UpdateSummary();
        }

        public void UpdateSummary()
        {
            grid.Rows.Clear();
            var summaryReport = provider.GetSummary();
            if (summaryReport != null)
            {
                var totalGroup = summaryReport.EKIVCKdXMP;

                var row = AddRow();
                row.Cells["Trade_Count"].Value = totalGroup.RadsIYELSA(t => 1);
                row.Cells["WinPercentage"].Value = totalGroup.RadsIYELSA(t => (t.IsWinner.HasValue && t.IsWinner.Value ? 1.0 : 0.0)) / totalGroup.RadsIYELSA(t => 1) * 100.0;
                row.Cells["Trade_AveTradeLength"].Value = totalGroup.Trades.Length > 0 ? totalGroup.RadsIYELSA(t => t.NumberOfTradingDays) / totalGroup.RadsIYELSA(t => 1) : 0.0;
                row.Cells["Trade_TimeRange"].Value = totalGroup.ResultData["BalanceInfo"]?.ToString();
                SetDoubleTypeCell(row.Cells["Trade_AveProfit"], totalGroup.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.AveTradeProfit));
                row.Cells["Trade_AveProfitPercent"].Value = totalGroup.ResultData["AveProfitPercent"];
                SetDoubleTypeCell(row.Cells["Trade_TotalProfit"], totalGroup.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalProfit));
                row.Cells["Trade_TotalProfitPercent"].Value = totalGroup.ResultData["TotalProfitPercent"];
                SetDoubleTypeCell(row.Cells["Trade_TotalFee"], totalGroup.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalFee));
                row.Cells["Trade_AveragePositionSizePercent"].Value = summaryReport.AveragePositionSizePercent;
                row.Cells["TotalBalanceForTrading"].Value = (double)totalGroup.ResultData["BalanceForTrading"];
                row.Cells["Trade_MaxDrawdown"].Value = (double)totalGroup.ResultData["MaxDrawdownAbsolute"];
                row.Cells["Trade_MaxDrawdownInPercent"].Value = 100 * (double)totalGroup.ResultData["MaxDrawdownRelative"];
                row.Cells["Trade_RetracementType"].Value = "";

                var longRow = AddRow();
                longRow.Cells["Trade_Count"].Value = summaryReport.Lon.RadsIYELSA(t => 1);
                longRow.Cells["WinPercentage"].Value = summaryReport.Lon.RadsIYELSA(t => (t.IsWinner.HasValue && t.IsWinner.Value ? 1.0 : 0.0)) / summaryReport.Lon.RadsIYELSA(t => 1) * 100.0;
                longRow.Cells["Trade_AveTradeLength"].Value = summaryReport.Lon.Trades.Length > 0 ? summaryReport.Lon.RadsIYELSA(t => t.NumberOfTradingDays) / summaryReport.Lon.RadsIYELSA(t => 1) : 0.0;
                SetDoubleTypeCell(longRow.Cells["Trade_AveProfit"], summaryReport.Lon.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.AveTradeProfit));
                longRow.Cells["Trade_AveProfitPercent"].Value = summaryReport.Lon.ResultData["AveTradeProfitPercent"];
                longRow.Cells["Trade_MaxDrawdown"].Value = (double)summaryReport.Lon.ResultData["Max Equity Drawdown"];
                longRow.Cells["Trade_MaxDrawdownInPercent"].Value = summaryReport.Lon.ResultData["Max Equity DrawdownInPer"];
                longRow.Cells["Trade_RetracementType"].Value = "";
                SetDoubleTypeCell(longRow.Cells["Trade_TotalProfit"], summaryReport.Lon.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalProfit));
                longRow.Cells["Trade_TotalProfitPercent"].Value = summaryReport.Lon.ResultData["TotalProfitPercent"];
                SetDoubleTypeCell(longRow.Cells["Trade_TotalFee"], summaryReport.Lon.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalFee));

                var shortRow = AddRow();
                shortRow.Cells["Trade_Count"].Value = summaryReport.VnpVENC8nh.RadsIYELSA(t => 1);
                shortRow.Cells["WinPercentage"].Value = summaryReport.VnpVENC8nh.RadsIYELSA(t => (t.IsWinner.HasValue && t.IsWinner.Value ? 1.0 : 0.0)) / summaryReport.VnpVENC8nh.RadsIYELSA(t => 1) * 100.0;
                shortRow.Cells["Trade_AveTradeLength"].Value = summaryReport.VnpVENC8nh.Trades.Length > 0 ? summaryReport.VnpVENC8nh.RadsIYELSA(t => t.NumberOfTradingDays) / summaryReport.VnpVENC8nh.RadsIYELSA(t => 1) : 0.0;
                SetDoubleTypeCell(shortRow.Cells["Trade_AveProfit"], summaryReport.VnpVENC8nh.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.AveTradeProfit));
                shortRow.Cells["Trade_AveProfitPercent"].Value = summaryReport.VnpVENC8nh.ResultData.Value<double>("AveTradeProfitPercent");
                shortRow.Cells["Trade_MaxDrawdownInPercent"].Value = (double)summaryReport.VnpVENC8nh.ResultData["Max Equity DrawdownInPer"];
                try
                {
                    shortRow.Cells["Trade_MaxDrawdown"].Value = (double)summaryReport.VnpVENC8nh.ResultData["Max Equity Drawdown"];
                    shortRow.Cells["Trade_RetracementType"].Value = "";
                }
                catch (Exception ex)
                {
#if DEBUG
                    throw ex;
#endif
                }
                SetDoubleTypeCell(shortRow.Cells["Trade_TotalProfit"], summaryReport.VnpVENC8nh.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalProfit));
                shortRow.Cells["Trade_TotalProfitPercent"].Value = summaryReport.VnpVENC8nh.ResultData["TotalProfitPercent"];
                SetDoubleTypeCell(shortRow.Cells["Trade_TotalFee"], summaryReport.VnpVENC8nh.ResultData.Value<DoubleType>(NonPluginPerformanceStatisticInfo.TotalFee));
            }
        }

        private void SetDoubleTypeCell(DataGridViewCell x, DoubleType v)
        {
            x.Value = v;
            if (v == null || !v.IsNumber)
                x.ToolTipText = String.Empty;
            else
            {
                x.ToolTipText = GetDoubleTypeFormattedValue(provider, v);
            }
        }

        public static string GetDoubleTypeFormattedValue(IStatisticProvider provider, DoubleType value)
        {
            if (value == null || !value.IsNumber)
                return String.Empty;

            Account acct = provider.Schedule.Portfolio.Account;
            if (acct == null)
                return String.Empty;

            CurrencyFormat format = provider.CurrenicesResolver.Resolve(provider.FormatResolver.Resolve(1.0), acct.CurrencyId, CurrencyFormat.Abbreviation);
            return format.Format(value);
        }

        private void SetIntCell(DataGridViewCell x, int v)
        {
            x.Value = v;
            x.ToolTipText = v.ToString();
        }

        private void SetDoubleCell(DataGridViewCell x0, double v)
        {
            x0.Value = v;
            x0.ToolTipText = v.ToString();
        }

        private DataGridViewRow AddRow()
        {
            int index = grid.Rows.Add();
            DataGridViewRow row = grid.Rows[index];
            return row;
        }

        private void Unsubscribe()
        {
            provider.ProgressChanged -= OnProviderChanged;
        }
    }
}
