using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
using ValbeZa.Tests.ChartManager;
using ValmeTor.Silver;
using ValmeTor.Silver.LocationPoint;
using Xunit;

namespace ValbeZa.Tests.ValmeTorSilver
{
    public class LocationPointPadTests : ChartTestBase
    {
        /// <summary>
        /// The add-on's plug-in offers its LocationPoint pad to the chart manager when it loads; a chart template whose
        /// pad state is a LocationPoint state shows the pad with that state beside the chart, and the pad's template
        /// makes no pad without one.
        /// </summary>
        [Fact]
        public void TheLoadedAddOnOffersItsPadAndAChartTemplateShowsItWithItsState()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            _core.Setup(c => c.ChartManager).Returns(manager);
            manager.Init(_core.Object);
            var addOn = new ValmeTorStrategyManager();
            addOn.Init(_core.Object);
            addOn.Load();

            var state = new LocationPointChartPadWorkspaceItem { Numeric_FR = 61.8M };
            var template = new ChartTemplateItem
            {
                ShowQuickTrader = false,
                TradingPadState = new ChartTradingPadsTemplateItem
                {
                    ActivateState = new ChartTradingPadsTemplateItem.TradingPadActivateState { ActiveTradingPadId = addOn.Id },
                    TradingPads = new List<BaseWorkspaceItemState> { state }
                }
            };
            using (var chart = (Control)OpenChart(manager))
            {
                ((IChart)chart).ShowHideTradingPanel(manager.TradingPadTemplate);
                Assert.Null(((IChart)chart).GetTradingPad());

                ((ITemplatable)chart).ApplyTemplate(template);
                var pad = Assert.IsType<LocationPointChartTradingPad>(((IChart)chart).GetTradingPad());
                Assert.True(chart.Controls.Contains(pad) && pad.Visible);
                Assert.Same(state, pad.State);
            }
        }
    }
}
