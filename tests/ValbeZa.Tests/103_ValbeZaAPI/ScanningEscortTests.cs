using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Moq;
using ValbeZa.API.ScanningEscort;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class ScanningEscortTests
    {
        /// <summary>
        /// The Scanning Escort window scans the instruments of the list in its condition on their daily history:
        /// "Close > Close 1 bar ago AND (Volume - 100) * 2 >= 200", on its next line "Close > SMA(2)" and on the last
        /// "UpBar > 0" (a scripted condition) AND "UpClose == 1" (a scan), hold on the last bar of AAA only (BBB closes down, CCC trades too little);
        /// the condition saved as a scan state and loaded again finds the same.
        /// </summary>
        [Fact]
        public void ScanListsTheInstrumentsWhoseConditionHoldsOnTheLastBar()
        {
            var core = new Mock<ICore>();
            var history = new Mock<IHistoryManager>();
            var list = new InstrumentsList("Watch");
            foreach (var (symbol, closes, volume) in new[] { ("AAA", new[] { 9, 10, 11.0 }, 200), ("BBB", new[] { 12, 11, 10.0 }, 200), ("CCC", new[] { 9, 10, 11.0 }, 150) })
            {
                var instrument = new Instrument(core.Object) { Symbol = symbol };
                list.Add(instrument);
                var store = new BarStore(instrument, TimeFrame.Day1);
                store.AddRange(closes.Select((c, i) => new Bar(new DateTime(2026, 3, 2).AddDays(i), c, c, c, c, volume)));
                history.Setup(h => h.GetHistoryAsync(It.Is<DatafeedHistoryRequest>(r => r.Instrument == instrument), It.IsAny<System.Threading.CancellationToken?>())).Returns(Task.FromResult<IBarStore>(store));
            }
            core.Setup(c => c.HistoryManager).Returns(history.Object);
            core.Setup(c => c.InstrumentManager.GetStaticInstrumentLists()).Returns(new IInstrumentsList[] { list });
            ValbeZa.UserCode.Providers.Core = core.Object;

            var escort = new ScanningEscortControl(core.Object);
            var compare = new CompareOperationsProvider();
            var arithmetic = new ArifmeticOperationsProvider();
            escort.AddTool(new ScanToolInstrumentList(list));
            escort.AddTool(new ScanToolSeries(null, null, ScanSerieType.Close));
            escort.AddOperation(compare.CreateLexem(">", 0));
            escort.AddTool(new ScanToolSeries(null, null, ScanSerieType.Close) { BarsAgo = 1 });
            escort.AddOperation(new LogicalOperationsProvider().CreateLexem("AND", 0));
            escort.AddOperation(new ScanLexemOpenBracket());
            escort.AddTool(new ScanToolSeries(null, null, ScanSerieType.Volume));
            escort.AddOperation(arithmetic.CreateLexem("-", 0));
            escort.AddTool(new ScanToolValue<double> { Value = 100 });
            escort.AddOperation(new ScanLexemCloseBracket());
            escort.AddOperation(arithmetic.CreateLexem("*", 0));
            escort.AddTool(new ScanToolValue<double> { Value = 2 });
            escort.AddOperation(compare.CreateLexem(">=", 0));
            escort.AddTool(new ScanToolValue<double> { Value = 200 });
            escort.AddOperation(new ScanLexemEol());
            escort.AddTool(new ScanToolSeries(null, null, ScanSerieType.Close));
            escort.AddOperation(compare.CreateLexem(">", 0));
            escort.AddTool(new ScanToolIndicator(new ValbeZa.Custom.SMA { Period = 2 }));
            escort.AddOperation(new ScanLexemEol());
            escort.AddTool(new ScanToolScriptedCondition(new UpBar()));
            escort.AddOperation(compare.CreateLexem(">", 0));
            escort.AddTool(new ScanToolValue<double> { Value = 0 });
            escort.AddOperation(new LogicalOperationsProvider().CreateLexem("AND", 0));
            escort.AddTool(new ScanToolScan(new UpClose()));
            escort.AddOperation(compare.CreateLexem("==", 0));
            escort.AddTool(new ScanToolValue<double> { Value = 1 });
            Assert.Equal(new[] { "AAA" }, Scan(escort));

            var xml = new StringWriter();
            new XmlSerializer(typeof(ScanWizartState)).Serialize(xml, new ScanWizartState(escort.GetLexems()));
            var state = (ScanWizartState)new XmlSerializer(typeof(ScanWizartState)).Deserialize(new StringReader(xml.ToString()));
            ScanWizartState.RestoreLexems(state);
            var loaded = new ScanningEscortControl(core.Object);
            loaded.SetLexems(state.Lexems);
            Assert.Equal(new[] { "AAA" }, Scan(loaded));
        }

        /// <summary>
        /// An instrument list lexem read back from a saved state names its list only; its clone names the same list.
        /// </summary>
        [Fact]
        public void ClonedInstrumentListLexemKeepsItsListName()
        {
            var loaded = new ScanLexemInstrumentList { InstrumentListName = "Watch" };
            Assert.Equal("Watch", ((ScanLexemInstrumentList)loaded.Clone()).InstrumentListName);
        }

        /// <summary>
        /// A cross above holds on the bar where the series goes from at or below the value to above it, and on the
        /// bars after it within its bar count; a cross below of the same series doesn't.
        /// </summary>
        [Fact]
        public void CrossHoldsWithinItsBarCount()
        {
            var instrument = new Instrument(null) { Symbol = "AAA" };
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.AddRange(new[] { 9, 10, 11, 12.0 }.Select((c, i) => new Bar(new DateTime(2026, 3, 2).AddDays(i), c, c, c, c, 100)));
            Func<string, int, bool> holds = (op, count) => new ScanCalculator(new ScanLexem[]
            {
                new ScanLexemSerie(ScanSerieType.Close, null, null, null), new CompareOperationsProvider().CreateLexem(op, count), new ScanLexemValue(10.0)
            }, TimeFrame.Day1, (i, tf) => bars).IsTrue(instrument, 0);

            Assert.False(holds("cr-a", 1));
            Assert.True(holds("cr-a", 2));
            Assert.False(holds("cr-b", 3));
        }

        /// <summary>
        /// A simple calculation (Close - Open) and an advanced one ([(High - Low) * 2]) give the values of their
        /// arithmetic on the bar, also once saved as a scan state and loaded again.
        /// </summary>
        [Fact]
        public void CalculationsGiveTheValueOfTheirArithmetic()
        {
            var instrument = new Instrument(null) { Symbol = "AAA" };
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.Add(new Bar(new DateTime(2026, 3, 2), 10, 13, 9, 12, 100));
            var simple = new ScanToolSimpleCalculation
            {
                LeftOperand = new ScanToolSeries(null, null, ScanSerieType.Close), Operation = ScanArifmeticOperation.Minus,
                RightOperand = new ScanToolSeries(null, null, ScanSerieType.Open)
            };
            var advanced = new ScanToolAdvCalculation(new ScanLexem[]
            {
                new ScanLexemOpenBracket(), new ScanLexemSerie(ScanSerieType.High, null, null, null), new ScanLexemArifmeticOperation(ScanArifmeticOperation.Minus),
                new ScanLexemSerie(ScanSerieType.Low, null, null, null), new ScanLexemCloseBracket(), new ScanLexemArifmeticOperation(ScanArifmeticOperation.Multiple), new ScanLexemValue(2.0)
            });
            Func<ScanLexem, double, bool> equals = (lexem, value) => new ScanCalculator(new[] { lexem, new CompareOperationsProvider().CreateLexem("==", 0), new ScanLexemValue(value) },
                TimeFrame.Day1, (i, tf) => bars).IsTrue(instrument, 0);

            Assert.True(equals(simple.GetLexem(), 2));
            Assert.False(equals(simple.GetLexem(), 3));
            Assert.True(equals(advanced.GetLexem(), 8));

            var xml = new StringWriter();
            new XmlSerializer(typeof(ScanWizartState)).Serialize(xml, new ScanWizartState(new ScanLexems { simple.GetLexem(), advanced.GetLexem() }));
            var loaded = ((ScanWizartState)new XmlSerializer(typeof(ScanWizartState)).Deserialize(new StringReader(xml.ToString()))).Lexems
                .Select(l => ScanTool.FromLexem(null, l).GetLexem()).ToList();
            Assert.True(equals(loaded[0], 2));
            Assert.True(equals(loaded[1], 8));
        }

        /// <summary>
        /// A simple calculation's editor (its popup view, as the window opens it) gives the tool the operands and the
        /// operation chosen in it on OK.
        /// </summary>
        [Fact]
        public void SimpleCalculationEditorSetsTheChosenOperandsAndOperation()
        {
            var tool = new ScanToolSimpleCalculation();
            var view = tool.CreatePopupView(null);
            var changed = false;
            view.ScanToolChanged += (s, e) => changed = true;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                var grid = (DataGridView)view.Controls["_dgvEntry"];
                foreach (var (row, text) in new[] { (0, "Close"), (2, "Open") })
                {
                    var cell = (DataGridViewComboBoxCell)grid.Rows[row].Cells[2];
                    cell.Value = cell.Items.Cast<ScanTool>().First(t => t.ToString() == text);
                }
                ((ComboBox)view.Controls["_pnlOperation"].Controls[0].Controls["opCombo"]).SelectedItem = "-";
                ((Button)view.Controls["_pnlButtons"].Controls["_btnOk"]).PerformClick();
            }
            Assert.True(changed);
            Assert.Equal("Close Minus Open", tool.ToString());
        }

        /// <summary>
        /// An advanced calculation's editor lists its lexems as lines (High - Low); the arithmetic button's "+" and the
        /// view's own Close add lines, and OK gives the tool the lines' calculation: 13 - 9 + 12 = 16 on the bar.
        /// </summary>
        [Fact]
        public void AdvancedCalculationEditorBuildsTheCalculationOfItsLines()
        {
            var instrument = new Instrument(null) { Symbol = "AAA" };
            var bars = new BarStore(instrument, TimeFrame.Day1);
            bars.Add(new Bar(new DateTime(2026, 3, 2), 10, 13, 9, 12, 100));
            var tool = new ScanToolAdvCalculation(new ScanLexem[]
            {
                new ScanLexemSerie(ScanSerieType.High, null, null, null), new ScanLexemArifmeticOperation(ScanArifmeticOperation.Minus), new ScanLexemSerie(ScanSerieType.Low, null, null, null)
            });
            var view = tool.CreatePopupView(null);
            var changed = false;
            view.ScanToolChanged += (s, e) => changed = true;
            using (var form = new Form())
            {
                form.Controls.Add(view);
                form.Show();
                var grid = (DataGridView)view.Controls.Find("_dgvEntry", true)[0];
                Func<string[]> lines = () => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["_dgcEntry"].Value)).ToArray();
                Assert.Equal(new[] { "High", "-", "Low" }, lines());
                Action<string, string> choose = (button, item) => ((OperationSelector<ArifmeticOperationsProvider>)view.Controls.Find("Op" + button, true)[0].Parent)
                    .ctx.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
                choose("+-", "+");
                choose("()", "Close");
                Assert.Equal(new[] { "High", "-", "Low", "+", "Close" }, lines());
                ((Button)view.Controls.Find("_btnOk", true)[0]).PerformClick();
            }
            Assert.True(changed);
            Assert.True(new ScanCalculator(new[] { tool.GetLexem(), new CompareOperationsProvider().CreateLexem("==", 0), new ScanLexemValue(16.0) },
                TimeFrame.Day1, (i, tf) => bars).IsTrue(instrument, 0));
        }

        public class UpBar : ValbeZa.Custom.ScriptedCondition
        {
            protected override void OnInit() { Add(new ValbeZa.API.OutputDescriptor(System.Drawing.Color.Green, "Occurred")); }
            protected override void OnCalculate() { OutSeries.Set(ProcessingBarIndex < 1 ? 0 : Math.Sign(InSeries[0] - InSeries[1])); }
        }

        public class UpClose : ValbeZa.API.ScanBase
        {
            protected override void OnCalculate() { OutSeries.Set(ProcessingBarIndex > 0 && InSeries[0] > InSeries[1]); }
        }

        private static string[] Scan(ScanningEscortControl escort)
        {
            var done = false;
            escort.ScanDone += (s, e) => done = true;
            escort.CreateControl();
            var handle = escort.Handle;
            escort.StartScan();
            var until = DateTime.Now.AddSeconds(20);
            while (!done && DateTime.Now < until)
                Application.DoEvents();
            Assert.True(done);
            return escort.Found.Select(i => i.Symbol).ToArray();
        }
    }
}
