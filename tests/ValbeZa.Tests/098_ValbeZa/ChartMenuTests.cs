using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DRASALIA;
using Moq;
using Nevron.UI.WinForm.Controls;
using ValbeZa.ChartManager;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ChartManager
{
    public class ChartMenuTests : ChartTestBase
    {
        /// <summary>
        /// Opens the chart's menu over the chart and clicks an item of it.
        /// </summary>
        private static void ClickMenu(IChart chart, params string[] path)
        {
            var market = Market(chart);
            var menu = market.ContextMenuStrip;
            // What a right click on the chart does (Mono's ContextMenuStrip keeps the control it was opened on).
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { market });
            menu.Show(market, new Point(10, 10));
            var items = menu.Items;
            ToolStripMenuItem item = null;
            foreach (var name in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Name == name);
                items = item.DropDownItems;
            }
            item.PerformClick();
            menu.Close();
        }

        /// <summary>
        /// Opens the chart's indicator dialog from its menu and, once it shows, does what the user does in it.
        /// </summary>
        private static void InIndicatorDialog(IChart chart, Action<Form> edit)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Text == "Indicators");
                if (dialog == null)
                    return;
                timer.Stop();
                edit(dialog);
            };
            timer.Start();
            ClickMenu(chart, "cmdIndicators");
            timer.Dispose();
        }

        /// <summary>
        /// The core's chart manager, with an API that offers these indicators (SMA made with period 4).
        /// </summary>
        private ValbeZa.ChartManager.ChartManager ManagerOffering(params Type[] indicators)
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.Indicator).Returns(indicators);
            api.Setup(a => a.CreateIndicator("SMA")).Returns(() => new SMA { Period = 4 });
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            _core.Setup(c => c.ChartManager).Returns(manager);
            return manager;
        }

        [Fact]
        public void SmaAddedThroughTheChartsIndicatorDialogIsPaintedOverTheBars()
        {
            var manager = ManagerOffering(typeof(SMA), typeof(RSI));
            using ((IDisposable)OpenChart(manager))
            {
                var chart = manager.AllCharts.Single();
                // The user picks SMA in the dialog, adds it and confirms.
                InIndicatorDialog(chart, dialog =>
                {
                    var lists = All<ListBox>(dialog).ToList();
                    lists[0].SelectedItem = "SMA";
                    All<Button>(dialog).Single(b => b.Text == "Add >").PerformClick();
                    All<Button>(dialog).Single(b => b.Text == "OK").PerformClick();
                });

                var sma = Assert.IsType<SMA>(chart.Indicators.Single());
                Assert.Equal(100 + 2 * 29 - 3, sma.OutSeries.GetByIndex(29), 10);
                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    int x = (int)((market.Projection.CoordForValue(20) + market.Projection.CoordForValue(21)) / 2);
                    int y = Geometry.GetYByPrice(market.MainPanel, 100 + 2 * 20 - 2);
                    Assert.Contains(Enumerable.Range(y - 1, 3).Select(v => image.GetPixel(x, v)), p => p.R > 240 && p.G < 220 && p.B < 128);
                }
            }
        }

        /// <summary>
        /// A period changed in the indicator dialog's grid and then cancelled is not the chart indicator's: it keeps
        /// its period and values; the same change confirmed with OK is painted.
        /// </summary>
        [Fact]
        public void IndicatorDialogsCancelLeavesTheChartsIndicatorAsItWas()
        {
            var manager = ManagerOffering(typeof(SMA));
            using ((IDisposable)OpenChart(manager))
            {
                var chart = manager.AllCharts.Single();
                var sma = new SMA { Period = 4 };
                chart.AddIndicator(sma);
                foreach (var button in new[] { "Cancel", "OK" })
                {
                    InIndicatorDialog(chart, dialog =>
                    {
                        All<ListBox>(dialog).ToList()[1].SelectedIndex = 0;
                        var grid = All<PropertyGrid>(dialog).Single();
                        System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["Period"].SetValue(grid.SelectedObject, 10);
                        All<Button>(dialog).Single(b => b.Text == button).PerformClick();
                    });
                    if (button == "Cancel")
                    {
                        Assert.Same(sma, chart.Indicators.Single());
                        Assert.Equal(4, sma.Period);
                        Assert.Equal(100 + 2 * 29 - 3, sma.OutSeries.GetByIndex(29), 10);
                    }
                }
                Assert.Equal(10, sma.Period);
                Assert.Equal(100 + 2 * 29 - 9, sma.OutSeries.GetByIndex(29), 10);
            }
        }

        /// <summary>
        /// A plot's width set in the indicator dialog's grid is the width the chart paints it in.
        /// </summary>
        [Fact]
        public void PlotWidthSetInTheIndicatorDialogIsPainted()
        {
            var manager = ManagerOffering(typeof(SMA));
            using ((IDisposable)OpenChart(manager))
            {
                var chart = manager.AllCharts.Single();
                chart.AddIndicator(new SMA { Period = 4 });
                InIndicatorDialog(chart, dialog =>
                {
                    All<ListBox>(dialog).ToList()[1].SelectedIndex = 0;
                    var plot = ((SMA)All<PropertyGrid>(dialog).Single().SelectedObject).OutputDescriptors[0];
                    System.ComponentModel.TypeDescriptor.GetProperties(plot)["Width"].SetValue(plot, 7f);
                    All<Button>(dialog).Single(b => b.Text == "OK").PerformClick();
                });

                using (var image = (Bitmap)chart.Draw2Image(false, false))
                {
                    var market = Market(chart);
                    int x = (int)((market.Projection.CoordForValue(20) + market.Projection.CoordForValue(21)) / 2);
                    int y = Geometry.GetYByPrice(market.MainPanel, 100 + 2 * 20 - 2);
                    Assert.True(Enumerable.Range(y - 10, 21).Count(v => { var p = image.GetPixel(x, v); return p.R > 240 && p.G > 130 && p.G < 200 && p.B < 60; }) >= 5);
                }
            }
        }

        /// <summary>
        /// An indicator removed in the indicator dialog takes its drawings off the chart with it.
        /// </summary>
        [Fact]
        public void IndicatorRemovedInTheIndicatorDialogTakesItsDrawingsWithIt()
        {
            var manager = ManagerOffering(typeof(IndicatorDrawingTests.LastCloseMarks));
            using ((IDisposable)OpenChart(manager))
            {
                var chart = manager.AllCharts.Single();
                chart.AddIndicator(new IndicatorDrawingTests.LastCloseMarks());
                Assert.Equal(2, chart.GetDrawObjects().Count());
                InIndicatorDialog(chart, dialog =>
                {
                    All<ListBox>(dialog).ToList()[1].SelectedIndex = 0;
                    All<Button>(dialog).Single(b => b.Text == "< Remove").PerformClick();
                    All<Button>(dialog).Single(b => b.Text == "OK").PerformClick();
                });

                Assert.Empty(chart.Indicators);
                Assert.Empty(chart.GetDrawObjects());
            }
        }

        [Fact]
        public void TrendLineDrawnOnAChartIsThereAgainAfterTheWorkspaceIsSavedAndRestored()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            using (var chart = (IDisposable)OpenChart(manager))
            {
                ClickMenu((IChart)chart, "cmdDrawings", "cmdTrendLine");
                var market = Market((IChart)chart);
                // Painted once, the panels have their places.
                ((IChart)chart).Draw2Image(false, false).Dispose();
                int x1 = (int)market.Projection.CoordForValue(5), x2 = (int)market.Projection.CoordForValue(25);
                int y1 = Geometry.GetYByPrice(market.MainPanel, 110), y2 = Geometry.GetYByPrice(market.MainPanel, 150);
                // The window's mouse events, as a drag with the mouse: the line in drawing mode follows the mouse
                // before the press.
                Mouse(market, "OnMouseMove", MouseButtons.None, x1, y1);
                Mouse(market, "OnMouseDown", MouseButtons.Left, x1, y1);
                Mouse(market, "OnMouseMove", MouseButtons.Left, x2, y2);
                Mouse(market, "OnMouseUp", MouseButtons.Left, x2, y2);
                var drawn = market.MainPanel.Objects.OfType<ChartTrendLine>().Single();
                Assert.False(drawn.IsDrawingMode);

                using (var restoredChart = (IDisposable)SaveAndRestore(manager, (IChart)chart))
                {
                    var restored = Market((IChart)restoredChart);
                    var line = restored.MainPanel.Objects.OfType<ChartTrendLine>().Single();
                    Assert.Equal(new[] { drawn.X1, drawn.X2 }, new[] { line.X1, line.X2 });
                    Assert.Equal(drawn.Y1, line.Y1, 6);
                    Assert.Equal(drawn.Y2, line.Y2, 6);
                    Assert.True(line.Y2 > line.Y1 + 30);
                }
            }
        }

        [Fact]
        public void HorizontalVerticalAndFreeHandDrawingsFromTheMenuAreThereAgainWithTheirPenAfterRestore()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            using (var chart = (IDisposable)OpenChart(manager))
            {
                var market = Market((IChart)chart);
                ((IChart)chart).Draw2Image(false, false).Dispose();
                int x = (int)market.Projection.CoordForValue(12), y = Geometry.GetYByPrice(market.MainPanel, 130);
                foreach (var tool in new[] { "cmdHorizontalLine", "cmdVerticalLine" })
                {
                    ClickMenu((IChart)chart, "cmdDrawings", tool);
                    Mouse(market, "OnMouseMove", MouseButtons.None, x, y);
                    Mouse(market, "OnMouseDown", MouseButtons.Left, x, y);
                    Mouse(market, "OnMouseUp", MouseButtons.Left, x, y);
                }
                ClickMenu((IChart)chart, "cmdDrawings", "cmdFreeHand");
                Mouse(market, "OnMouseMove", MouseButtons.None, x, y);
                Mouse(market, "OnMouseDown", MouseButtons.Left, x, y);
                Mouse(market, "OnMouseMove", MouseButtons.Left, x + 30, y + 40);
                Mouse(market, "OnMouseUp", MouseButtons.Left, x + 60, y + 10);
                var stroke = market.MainPanel.Objects.OfType<ChartFreeHand>().Single();
                var horizontal = market.MainPanel.Objects.OfType<ChartHorizontalLine>().Single();
                var vertical = market.MainPanel.Objects.OfType<ChartVerticalLine>().Single();
                Assert.False(horizontal.IsDrawingMode || vertical.IsDrawingMode || stroke.IsDrawingMode);
                Assert.Equal(3, stroke.Points.Count());
                Assert.Equal(130, horizontal.Y, 0);
                horizontal.Set(DefaultTags.PenColor, Color.Red);
                horizontal.Set(DefaultTags.PenWidth, 3);

                using (var restoredChart = (IDisposable)SaveAndRestore(manager, (IChart)chart))
                {
                    var panel = Market((IChart)restoredChart).MainPanel;
                    var line = panel.Objects.OfType<ChartHorizontalLine>().Single();
                    Assert.Equal(horizontal.Y, line.Y, 6);
                    Assert.Equal(3f, line.Pen.Width);
                    Assert.Equal(vertical.X, panel.Objects.OfType<ChartVerticalLine>().Single().X);
                    Assert.Equal(stroke.Points.Select(p => p.Price), panel.Objects.OfType<ChartFreeHand>().Single().Points.Select(p => p.Price));
                    ((IChart)restoredChart).Draw2Image(false, false).Dispose();
                    int row = Geometry.GetYByPrice(panel, line.Y);
                    using (var image = (Bitmap)((IChart)restoredChart).Draw2Image(false, false))
                    {
                        Assert.Contains(Enumerable.Range(row - 2, 5).Select(v => image.GetPixel(x + 40, v)), p => p.R > 200 && p.G < 60 && p.B < 60);
                    }
                }
            }
        }

        /// <summary>
        /// Each tool of the Drawings menu's lines, shapes, markers and Fibonacci draws with the mouse (one press for
        /// a marker, a drag for two points, a drag and a press for three), and its drawing is there again at its
        /// points after the workspace is saved and restored.
        /// </summary>
        [Fact]
        public void EachDrawingToolsDrawingIsThereAgainAtItsPointsAfterRestore()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            using (var chart = (IDisposable)OpenChart(manager))
            {
                var market = Market((IChart)chart);
                ((IChart)chart).Draw2Image(false, false).Dispose();
                int x1 = (int)market.Projection.CoordForValue(8), x2 = (int)market.Projection.CoordForValue(16), x3 = (int)market.Projection.CoordForValue(20);
                int y1 = Geometry.GetYByPrice(market.MainPanel, 120), y2 = Geometry.GetYByPrice(market.MainPanel, 140), y3 = Geometry.GetYByPrice(market.MainPanel, 125);
                var groups = new[] { "cmdLineShapes", "cmdGeometricShapes", "cmdChartMarkers", "cmdFiboShapes" };
                foreach (var group in groups)
                    foreach (var tool in market.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "cmdDrawings")
                        .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == group).DropDownItems.OfType<ToolStripMenuItem>().Select(i => i.Name).ToList())
                    {
                        ClickMenu((IChart)chart, "cmdDrawings", group, tool);
                        var drawing = market.MainPanel.Objects.OfType<IChartDrawing>().Last();
                        Mouse(market, "OnMouseMove", MouseButtons.None, x1, y1);
                        Mouse(market, "OnMouseDown", MouseButtons.Left, x1, y1);
                        if (!(drawing is ChartDrawingOne))
                        {
                            Mouse(market, "OnMouseMove", MouseButtons.Left, x2, y2);
                            Mouse(market, "OnMouseUp", MouseButtons.Left, x2, y2);
                        }
                        if (drawing is Chart3PDrawing || drawing is ChartElliottWave)
                        {
                            Mouse(market, "OnMouseMove", MouseButtons.None, x3, y3);
                            Mouse(market, "OnMouseDown", MouseButtons.Left, x3, y3);
                        }
                        // A wave takes a press a point until the right press.
                        if (drawing is ChartElliottWave)
                            Mouse(market, "OnMouseDown", MouseButtons.Right, x3, y3);
                        Assert.False(drawing.IsDrawingMode, tool);
                    }
                var drawn = market.MainPanel.Objects.OfType<IChartDrawing>().ToList();
                Assert.Equal(29, drawn.Count);
                // The retracement's own levels go with it.
                drawn.OfType<ChartFibonacciRetracements>().Single().AddTag(new global::DRASALIA.Tags.FibonacciTag(new[] { new FibonacciNumber(0.5, true, new Pen(Color.Red, 2)) }) { Id = "ChartFibonacciRetracements_BaseStyle" });

                using (var restoredChart = (IDisposable)SaveAndRestore(manager, (IChart)chart))
                {
                    var restored = Market((IChart)restoredChart).MainPanel.Objects.OfType<IChartDrawing>().ToList();
                    Assert.Equal(drawn.Select(d => d.GetType()), restored.Select(d => d.GetType()));
                    Assert.DoesNotContain(restored, d => d.IsDrawingMode);
                    foreach (var pair in drawn.Zip(restored, (d, r) => new[] { d, r }))
                        Assert.Equal(Anchors(pair[0]), Anchors(pair[1]));
                    Assert.Contains(drawn.OfType<ChartDrawing>(), d => Math.Abs(d.Y2 - 140) < 1 && Math.Abs(d.Y1 - 120) < 1);
                    Assert.Equal(125, restored.OfType<ChartTriangle>().Single().Y3, 0);
                    var level = restored.OfType<ChartFibonacciRetracements>().Single().Numbers.Single();
                    Assert.Equal(new object[] { 0.5, Color.Red.ToArgb(), 2f }, new object[] { level.Value, level.Color.ToArgb(), level.LineWidth });
                    ((IChart)restoredChart).Draw2Image(false, false).Dispose();
                }
            }
        }

        private static string Anchors(IChartDrawing drawing)
        {
            switch (drawing)
            {
                case ChartDrawingOne one:
                    return one.X + " " + one.Y.ToString("0.####");
                case ChartElliottWave wave:
                    return string.Join(" ", wave.Points.Select(p => p.X + " " + p.Y.ToString("0.####")));
                case Chart3PDrawing three:
                    return string.Join(" ", three.X1, three.Y1.ToString("0.####"), three.X2, three.Y2.ToString("0.####"), three.X3, three.Y3.ToString("0.####"));
                case ChartDrawing two:
                    return string.Join(" ", two.X1, two.Y1.ToString("0.####"), two.X2, two.Y2.ToString("0.####"));
            }
            return null;
        }

        [Fact]
        public void DrawingsStayWithTheirInstrumentWhenTheChartShowsAnother()
        {
            using (var chart = (IDisposable)OpenChart())
            {
                var market = Market((IChart)chart);
                DrawHorizontalLineAt130((IChart)chart);

                var request = ((IChart)chart).HistoryRequest;
                foreach (var symbol in new[] { "OTHER", "TEST" })
                {
                    var instrument = symbol == "TEST" ? _instrument : new Instrument(_core.Object) { Symbol = symbol, InstrumentType = InstrumentType.Stock };
                    ((IChart)chart).HistoryRequest = new DatafeedHistoryRequest(instrument, request.TimeFrame, 30);
                    for (var wait = DateTime.Now.AddSeconds(20); ((IChart)chart).HistoryRequestPending != null && DateTime.Now < wait; Thread.Sleep(10))
                        Application.DoEvents();
                    var lines = market.MainPanel.Objects.OfType<ChartHorizontalLine>().ToList();
                    if (symbol == "OTHER")
                        Assert.Empty(lines);
                    else
                        Assert.Equal(130, lines.Single().Y, 0);
                }
            }
        }

        /// <summary>
        /// A chart inside a chart group is opened again by its group, not by the chart manager; the chart manager
        /// keeps its drawings and gives them to the chart of that instrument and time frame when the group opens it.
        /// </summary>
        [Fact]
        public void GroupChartGetsItsDrawingsBackWhenItsGroupOpensItAgain()
        {
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            using (var chart = (IDisposable)OpenChart(manager))
            {
                DrawHorizontalLineAt130((IChart)chart);
                ((IChart)chart).ChartGroup = new Mock<IChartGroup>().Object;

                var serializer = new XmlSerializer(typeof(ChartManagerWorkspaceItemState));
                var xml = new StringWriter();
                serializer.Serialize(xml, manager.SavePluginWorkspaceState(null));
                var restoring = new ValbeZa.ChartManager.ChartManager();
                restoring.Init(_core.Object);
                restoring.RestorePluginState((ChartManagerWorkspaceItemState)serializer.Deserialize(new StringReader(xml.ToString())), null);
                Assert.Empty(restoring.AllCharts);
                using (var reopened = (IDisposable)OpenChart(restoring))
                    Assert.Equal(130, Market((IChart)reopened).MainPanel.Objects.OfType<ChartHorizontalLine>().Single().Y, 0);
            }
        }

        /// <summary>
        /// Saves the chart manager's part of the workspace to XML and restores it in a new chart manager, the bars
        /// coming after the chart is restored, as they do from a datafeed; answers the restored chart.
        /// </summary>
        private IChart SaveAndRestore(ValbeZa.ChartManager.ChartManager manager, IChart chart)
        {
            var serializer = new XmlSerializer(typeof(ChartManagerWorkspaceItemState));
            var xml = new StringWriter();
            serializer.Serialize(xml, manager.SavePluginWorkspaceState(null));
            var state = (ChartManagerWorkspaceItemState)serializer.Deserialize(new StringReader(xml.ToString()));
            _core.Setup(c => c.HistoryManager.GetHistoryAsync(It.IsAny<DatafeedHistoryRequest>(), It.IsAny<CancellationToken?>()))
                .Returns(Task.Delay(200).ContinueWith(t => chart.Bars));
            var restoring = new ValbeZa.ChartManager.ChartManager();
            restoring.Init(_core.Object);
            restoring.RestorePluginState(state, null);
            var restored = restoring.AllCharts.Single();
            for (var wait = DateTime.Now.AddSeconds(20); restored.Bars == null && DateTime.Now < wait; Thread.Sleep(10))
                Application.DoEvents();
            ((Control)restored).Size = new Size(600, 400);
            restored.Zoom(30);
            return restored;
        }

        [Fact]
        public void TemplateSavedFromAChartWithAnSmaBringsTheSmaToASecondChart()
        {
            _core.Setup(c => c.GetUserDirectory()).Returns(Path.Combine(Path.GetTempPath(), "valbeza-chart-templates-" + Guid.NewGuid().ToString("N")));
            var api = new Mock<IApiManager>();
            api.Setup(a => a.TASerializator).Returns(new ValbeZa.API.TASerializator(_core.Object));
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            _core.Setup(c => c.TemplateManager).Returns(NewTemplateManager());
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            _core.Setup(c => c.ChartManager).Returns(manager);
            using (var first = (IDisposable)OpenChart(manager))
            {
                ((IChart)first).AddIndicator(new SMA { Period = 7 });
                ClickMenu((IChart)first, "cmdTemplates", "cmdTemplateSaveAs");
                var dialog = NInputDialog.LastInputDialog;
                dialog.CommandItem.Text = "With SMA";
                dialog.AcceptButton.PerformClick();
            }

            // After a restart, the template comes back from its file.
            _core.Setup(c => c.TemplateManager).Returns(NewTemplateManager());
            var restarted = new ValbeZa.ChartManager.ChartManager();
            restarted.Init(_core.Object);
            restarted.Load();
            _core.Setup(c => c.ChartManager).Returns(restarted);
            using (var second = (IDisposable)OpenChart(restarted))
            {
                ClickMenu((IChart)second, "cmdTemplates", "cmdTemplateLoad", "With SMA");
                var sma = Assert.IsType<SMA>(((IChart)second).Indicators.Single());
                Assert.Equal(7, sma.Period);
                Assert.Equal(100 + 2 * 29 - 6, sma.OutSeries.GetByIndex(29), 10);
            }
        }

        [Fact]
        public void ChartsIndicatorsAreThereAgainAfterTheWorkspaceIsSavedAndRestored()
        {
            var api = new Mock<IApiManager>();
            api.Setup(a => a.TASerializator).Returns(new ValbeZa.API.TASerializator(_core.Object));
            _core.Setup(c => c.ApiManager).Returns(api.Object);
            var manager = new ValbeZa.ChartManager.ChartManager();
            manager.Init(_core.Object);
            using (var chart = (IDisposable)OpenChart(manager))
            {
                ((IChart)chart).AddIndicator(new SMA { Period = 7 });
                using (var restored = (IDisposable)SaveAndRestore(manager, (IChart)chart))
                {
                    var sma = Assert.IsType<SMA>(((IChart)restored).Indicators.Single());
                    Assert.Equal(7, sma.Period);
                    Assert.Equal(100 + 2 * 29 - 6, sma.OutSeries.GetByIndex(29), 10);
                }
            }
        }

        private ValbeZa.TemplateManager.TemplateManager NewTemplateManager()
        {
            var templates = new ValbeZa.TemplateManager.TemplateManager();
            templates.Init(_core.Object);
            templates.Load();
            return templates;
        }

        /// <summary>
        /// Candle properties... opens the chart's properties: an up colour and a weekly time frame set there and
        /// confirmed are the chart's.
        /// </summary>
        [Fact]
        public void ChartPropertiesSetTheChartsUpColourAndTimeFrame()
        {
            var chart = OpenChart();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => All<ValbeZa.ChartManager.Settings.CtlChartParametersAndCandleProperties>(f).Any());
                    if (dialog == null)
                        return;
                    timer.Stop();
                    Assert.Equal("TEST (Day)", dialog.Text);
                    var grid = All<PropertyGrid>(dialog).Single();
                    System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["UpTickColor"].SetValue(grid.SelectedObject, Color.Blue);
                    All<ComboBox>(dialog).Single().SelectedItem = new ValbeZa.Controls.PeriodicitiesComboBox.PeriodicityItem(DatafeedHistoryPeriodicity.Week, "Weeks");
                    All<Button>(dialog).Single(b => b.Text == "OK").PerformClick();
                };
                timer.Start();
                ClickMenu(chart, "cmdCandleProperties");
            }
            Assert.Equal(Color.Blue.ToArgb(), chart.UpColor.ToArgb());
            Assert.Equal(DatafeedHistoryPeriodicity.Week, ((CtlChart)chart).HistoryRequest.TimeFrame.Periodicity);
        }

        /// <summary>
        /// Drawing properties... opened over a drawing shows that drawing's properties.
        /// </summary>
        [Fact]
        public void DrawingPropertiesShowTheDrawingUnderTheMenu()
        {
            var chart = OpenChart();
            DrawHorizontalLineAt130(chart);
            var market = Market(chart);
            Mouse(market, "OnMouseMove", MouseButtons.None, 100, Geometry.GetYByPrice(market.MainPanel, 130));
            var shown = InDialog("Drawing", grid => grid.SelectedObject, () => ClickMenu(chart, "cmdDrawingProperties"));
            Assert.Same(market.MainPanel.Objects.OfType<ChartHorizontalLine>().Single(), shown);
        }

        /// <summary>
        /// Opens a dialog with the action, and answers what look finds in its property grid before the dialog closes.
        /// </summary>
        private static T InDialog<T>(string title, Func<PropertyGrid, T> look, Action open)
        {
            T found = default(T);
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Text == title);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    found = look(All<PropertyGrid>(dialog).Single());
                    dialog.Close();
                };
                timer.Start();
                open();
            }
            return found;
        }

        /// <summary>
        /// Share analysis > Chart to Trader's Yard: the chart's post carries its analysis (symbol, time frame and the
        /// drawings as the workspace keeps them), which the community network sends to the service; the stand-in
        /// keeps it and refuses, as nobody is signed in.
        /// </summary>
        [Fact]
        public void SharedAnalysisCarriesTheDrawingsToTheCommunityWhichRefusesAnUnsignedUser()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-share-" + Guid.NewGuid().ToString("N"));
            using (var server = new ZendaRiaServer.ZendaRiaServer())
            {
                var community = new ValbeZa.Core.ACore();
                community.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s", "-p", "ZendaRia=" + server.Address });
                SocialNetworkPost posted = null;
                var network = new Mock<ISocialNetwork>();
                network.Setup(n => n.Post(It.IsAny<IWin32Window>(), It.IsAny<SocialNetworkPost>(), true)).Callback<IWin32Window, SocialNetworkPost, bool>((w, p, d) => posted = p);
                var sn = new Mock<ISocialNetworksManager>();
                sn.Setup(m => m.ZendaRia).Returns(network.Object);
                sn.Setup(m => m.PostCreator).Returns(community.SnManager.PostCreator);
                _core.Setup(c => c.SnManager).Returns(sn.Object);
                using (var chart = (IDisposable)OpenChart())
                {
                    DrawHorizontalLineAt130((IChart)chart);
                    ClickMenu((IChart)chart, "cmdShareAnalysis", "cmdShareChartAnalysisToZendaRia");
                }

                var analysis = Assert.IsType<ValbeZa.ChartManager.ZendaRia.SharedContentModels.AnalysisSharedContent>(posted.Document);
                Assert.Equal("TEST_Day_Analysis", analysis.GetName());
                Assert.Equal(130, ((ValbeZa.ChartManager.DrawingWorkspace.HorizontalLineWorkspaceItem)analysis.Drawings.Single()).Points[0].Price, 0);
                var refusal = Assert.Throws<ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaAuthServiceException>(() => community.SnManager.ZendaRia.SharePost(posted));
                Assert.Equal("Unauthenticated.", refusal.Message);
                var sent = Newtonsoft.Json.Linq.JObject.Parse(System.Text.Encoding.UTF8.GetString(server.Documents.Single()));
                Assert.Equal("TEST", (string)sent["symbol"]);
                Assert.Equal(analysis.Unique, (string)sent["unique"]);
                Assert.Single(sent["drawings"]);
            }
        }

        /// <summary>
        /// Draws a horizontal line at 130 over bar 12 with the chart menu's tool, as the user's click does.
        /// </summary>
        private static void DrawHorizontalLineAt130(IChart chart)
        {
            var market = Market(chart);
            chart.Draw2Image(false, false).Dispose();
            int x = (int)market.Projection.CoordForValue(12), y = Geometry.GetYByPrice(market.MainPanel, 130);
            ClickMenu(chart, "cmdDrawings", "cmdHorizontalLine");
            Mouse(market, "OnMouseMove", MouseButtons.None, x, y);
            Mouse(market, "OnMouseDown", MouseButtons.Left, x, y);
        }

        private static void Mouse(MarketChart market, string handler, MouseButtons button, int x, int y)
        {
            typeof(MarketChart).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(market, new object[] { new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, x, y, 0) });
        }

        private static System.Collections.Generic.IEnumerable<T> All<T>(Control control) where T : Control
        {
            foreach (Control child in control.Controls)
            {
                if (child is T found)
                    yield return found;
                foreach (var inner in All<T>(child))
                    yield return inner;
            }
        }
    }
}
