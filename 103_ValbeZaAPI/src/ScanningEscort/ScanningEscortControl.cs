using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Operations;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// The Scanning Escort builder: the tools (series, values, indicators, scripted conditions, instrument lists) on the left, the condition in the
    /// middle with the comparison, arithmetic and logical operations above it, the selected tool's settings on the
    /// right. Scan runs the condition on the daily bars of the instruments of its instrument lists and lists those
    /// whose condition holds on their last bar. Save and Load keep the condition as a scan state (XML).
    /// </summary>
    public sealed class ScanningEscortControl : AlroniaBaseUserControl
    {
        private const int HistoryBars = 300;

        private readonly ICore _core;
        private readonly TreeView _tools = new TreeView { Dock = DockStyle.Left, Width = 200, Name = "Tools", HideSelection = false };
        private readonly ListBox _condition = new ListBox { Dock = DockStyle.Fill, Name = "Condition", IntegralHeight = false };
        private readonly ScanToolPropertyGrid _propertyGrid = new ScanToolPropertyGrid { Dock = DockStyle.Right, Width = 240, ToolbarVisible = false };
        private readonly DataGridView _results = new DataGridView { Dock = DockStyle.Bottom, Height = 170, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, Name = "Results", AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly Label _status = new Label { Dock = DockStyle.Bottom, Height = 22, Name = "Status" };
        private readonly Button _scanButton = new Button { Text = "Scan", AutoSize = true, Name = "Scan" };
        private static readonly CompareOperationsProvider _compare = new CompareOperationsProvider();
        private static readonly ArifmeticOperationsProvider _arithmetic = new ArifmeticOperationsProvider();
        private static readonly LogicalOperationsProvider _logical = new LogicalOperationsProvider();

        /// <summary>
        /// The condition's items: tools (whose settings stay editable) and operation lexems.
        /// </summary>
        private readonly List<object> _items = new List<object>();

        public ScanningEscortControl(ICore core)
        {
            _core = core;
            var operations = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64, Name = "Operations" };
            foreach (var name in _compare.GetOperationsNames())
                operations.Controls.Add(OperationButton(name, () => _compare.CreateLexem(name, name.StartsWith("cr") ? 1 : 0)));
            foreach (var name in _arithmetic.GetOperationsNames())
                operations.Controls.Add(OperationButton(name, () => _arithmetic.CreateLexem(name, 0)));
            foreach (var name in _logical.GetOperationsNames().Where(n => n.Length > 0))
                operations.Controls.Add(OperationButton(name, () => _logical.CreateLexem(name, 0)));
            operations.Controls.Add(OperationButton("(", () => new ScanLexemOpenBracket()));
            operations.Controls.Add(OperationButton(")", () => new ScanLexemCloseBracket()));
            operations.Controls.Add(OperationButton("EOL", () => new ScanLexemEol()));

            var commands = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            var remove = new Button { Text = "Remove", AutoSize = true, Name = "Remove" };
            var clear = new Button { Text = "Clear", AutoSize = true, Name = "Clear" };
            var save = new Button { Text = "Save...", AutoSize = true, Name = "Save" };
            var load = new Button { Text = "Load...", AutoSize = true, Name = "Load" };
            commands.Controls.AddRange(new Control[] { _scanButton, remove, clear, save, load });

            var middle = new Panel { Dock = DockStyle.Fill };
            middle.Controls.Add(_condition);
            middle.Controls.Add(operations);
            middle.Controls.Add(commands);

            _results.Columns.Add("Symbol", "Symbol");
            _results.Columns.Add("Time", "Last bar");
            _results.Columns.Add("Close", "Close");

            Controls.Add(middle);
            Controls.Add(_propertyGrid);
            Controls.Add(_tools);
            Controls.Add(_status);
            Controls.Add(_results);
            Size = new Size(900, 560);

            FillTools();
            _tools.NodeMouseDoubleClick += (s, e) => AddTool(NodeTool(e.Node));
            _tools.AfterSelect += (s, e) => ShowTool(NodeTool(e.Node));
            _condition.SelectedIndexChanged += (s, e) =>
            {
                var selected = (_condition.SelectedItem as Item)?.Value;
                ShowTool(selected as ScanTool);
                // A cross's bar count is set in the grid.
                if (selected is ScanLexemCrossOperation)
                    _propertyGrid.SelectedObject = selected;
            };
            _condition.DoubleClick += (s, e) => EditSelected();
            _propertyGrid.PropertyValueChanged += (s, e) => RefreshCondition();
            remove.Click += (s, e) => RemoveSelected();
            clear.Click += (s, e) => { _items.Clear(); RefreshCondition(); };
            save.Click += (s, e) => SaveCondition();
            load.Click += (s, e) => LoadCondition();
            _scanButton.Click += (s, e) => StartScan();
        }

        /// <summary>
        /// The found instruments of the last scan.
        /// </summary>
        public IList<IInstrument> Found { get; private set; } = new List<IInstrument>();

        /// <summary>
        /// Raised on the window's thread when a scan is done.
        /// </summary>
        public event EventHandler ScanDone;

        /// <summary>
        /// The condition as the scan's lexems.
        /// </summary>
        public ScanLexems GetLexems()
        {
            var lexems = new ScanLexems();
            // A tool stands under the tool before it in the condition.
            for (int i = 0; i < _items.Count; i++)
                if (_items[i] is ScanTool tool)
                    tool.Uplink = _items.Take(i).OfType<ScanTool>().LastOrDefault();
            lexems.AddRange(_items.Select(i => i is ScanTool tool ? tool.GetLexem() : (ScanLexem)((ICloneable)i).Clone()));
            return lexems;
        }

        /// <summary>
        /// Puts the lexems' tools and operations in the condition.
        /// </summary>
        public void SetLexems(IEnumerable<ScanLexem> lexems)
        {
            _items.Clear();
            foreach (var lexem in lexems)
                _items.Add((object)ScanTool.FromLexem(_propertyGrid, lexem) ?? lexem);
            RefreshCondition();
        }

        /// <summary>
        /// Adds a copy of a tool to the end of the condition.
        /// </summary>
        internal void AddTool(ScanTool tool)
        {
            if (tool == null)
                return;
            _items.Add(tool.Clone());
            RefreshCondition();
            _condition.SelectedIndex = _items.Count - 1;
        }

        internal void AddOperation(ScanLexem lexem)
        {
            if (lexem == null)
                return;
            _items.Add(lexem);
            RefreshCondition();
        }

        /// <summary>
        /// Scans the instruments of the condition's instrument lists.
        /// </summary>
        public Task StartScan()
        {
            var calculator = new ScanCalculator(GetLexems(), TimeFrame.Day1, LoadBars);
            IList<IInstrument> instruments;
            try
            {
                instruments = calculator.Instruments;
            }
            catch (ApplicationException ex)
            {
                _status.Text = ex.Message;
                return Task.FromResult(0);
            }
            if (instruments.Count == 0)
            {
                _status.Text = Resources.Str_ScanLexemInstrumentList_InstrumentListNotAvailable_Message ?? "Add an instrument list to scan.";
                return Task.FromResult(0);
            }
            _scanButton.Enabled = false;
            _status.Text = "Scanning " + instruments.Count + " instruments...";
            return Task.Run(() =>
            {
                var found = new List<IInstrument>();
                string error = null;
                var withoutHistory = 0;
                foreach (var instrument in instruments)
                {
                    try
                    {
                        var bars = LoadBars(instrument, TimeFrame.Day1);
                        if (bars == null || bars.Count == 0)
                            withoutHistory++;
                        if (calculator.IsTrue(instrument, 0))
                            found.Add(instrument);
                    }
                    catch (ApplicationException ex)
                    {
                        error = ex.Message;
                        break;
                    }
                }
                if (error == null && withoutHistory > 0)
                    error = string.Format("{0} of {1} instruments meet the condition; {2} have no daily history.", found.Count, instruments.Count, withoutHistory);
                BeginInvoke((Action)(() => ShowResults(instruments.Count, found, error)));
            });
        }

        private void ShowResults(int scanned, IList<IInstrument> found, string error)
        {
            Found = found;
            _results.Rows.Clear();
            foreach (var instrument in found)
            {
                var bars = LoadBars(instrument, TimeFrame.Day1);
                var last = bars != null && bars.Count > 0 ? bars[bars.Count - 1] : null;
                _results.Rows.Add(instrument.Symbol, last?.Timestamp.ToShortDateString(), last?.Close);
            }
            _status.Text = error ?? string.Format("{0} of {1} instruments meet the condition.", found.Count, scanned);
            _scanButton.Enabled = true;
            ScanDone?.Invoke(this, EventArgs.Empty);
        }

        private readonly Dictionary<string, IBarStore> _history = new Dictionary<string, IBarStore>();

        /// <summary>
        /// The instrument's bars of the last 300 periods from the history manager, kept for the window's life.
        /// </summary>
        private IBarStore LoadBars(IInstrument instrument, ITimeFrame timeFrame)
        {
            var key = instrument.Symbol + "|" + timeFrame;
            lock (_history)
            {
                IBarStore bars;
                if (_history.TryGetValue(key, out bars))
                    return bars;
                bars = _core.HistoryManager?.GetHistoryAsync(new DatafeedHistoryRequest(instrument, timeFrame, HistoryBars)).Result;
                // No history yet (no datafeed gave any) is asked for again at the next scan.
                if (bars != null && bars.Count > 0)
                    _history[key] = bars;
                return bars;
            }
        }

        private Button OperationButton(string text, Func<ScanLexem> create)
        {
            var button = new Button { Text = text, Width = 40, Height = 24, Name = "Op" + text };
            button.Click += (s, e) => AddOperation(create());
            return button;
        }

        private void FillTools()
        {
            var series = _tools.Nodes.Add(Resources.Str_ScanningEscort_Series_NodeText ?? "Series");
            foreach (ScanSerieType type in Enum.GetValues(typeof(ScanSerieType)))
            {
                var tool = new ScanToolSeries(null, null, type);
                series.Nodes.Add(new TreeNode(tool.TreeNodeText) { Tag = tool });
            }
            var values = _tools.Nodes.Add(Resources.Str_ScanningEscort_Value_NodeText ?? "Value");
            values.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_ValueNumber_NodeText ?? "Number") { Tag = new ScanToolValue<double>() });
            values.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_ValueBoolean_NodeText ?? "Boolean") { Tag = new ScanToolValue<bool>() });
            values.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_ValueDateTime_NodeText ?? "Date") { Tag = new ScanToolValue<DateTime> { Value = DateTime.Today } });
            values.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_ValueTimeSpan_NodeText ?? "Time of day") { Tag = new ScanToolValue<TimeSpan>() });
            values.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_ValuedayOfWeek_NodeText ?? "Day of week") { Tag = new ScanToolValue<DayOfWeek>() });
            // Its operands and operation are chosen in its editor (double-click it in the condition).
            _tools.Nodes.Add(new TreeNode(Resources.Str_ScanningEscort_SimpleCalculation_NodeText ?? "Simple calculation") { Tag = new ScanToolSimpleCalculation() });
            // Its lines (operands, arithmetic, brackets) are made in its editor.
            _tools.Nodes.Add(new TreeNode(Resources.Str_ScanTool_AdvancedCalculation ?? "Advanced calculation") { Tag = new ScanToolAdvCalculation() });
            var apiManager = _core.ApiManager as ApiManager;
            if (apiManager != null)
            {
                // Each indicator's tool is made when it is first chosen.
                var indicators = _tools.Nodes.Add(Resources.Str_ScanningEscort_Indicators_NodeText ?? "Indicators");
                foreach (var name in apiManager.GetNames(APIType.Indicator))
                    indicators.Nodes.Add(new TreeNode(name) { Tag = name, Name = "Indicator" });
                indicators.Collapse();
                // A scripted condition is an indicator whose plots (such as Occurred) tell where it holds.
                var conditions = _tools.Nodes.Add(Resources.Str_ScanningEscort_ScriptedConditions_NodeText ?? "Scripted conditions");
                foreach (var name in apiManager.GetNames(APIType.ScriptedCondition))
                    conditions.Nodes.Add(new TreeNode(name) { Tag = name, Name = "ScriptedCondition" });
                var scans = _tools.Nodes.Add(Resources.Str_ScanningEscort_Conditions_NodeText ?? "Conditions");
                foreach (var name in apiManager.GetNames(APIType.Scann))
                    scans.Nodes.Add(new TreeNode(name) { Tag = name, Name = "Scan" });
            }
            var lists = _tools.Nodes.Add(Resources.Str_ScanningEscort_DynamicList_NodeText ?? "Instrument lists");
            foreach (var list in ValbeZa.UserCode.Providers.Instruments)
            {
                var tool = new ScanToolInstrumentList(list);
                lists.Nodes.Add(new TreeNode(tool.TreeNodeText) { Tag = tool });
            }
            series.Expand();
            values.Expand();
            lists.Expand();
        }

        /// <summary>
        /// The node's tool; an indicator's or scripted condition's node gets its tool (a new one of that name) the
        /// first time.
        /// </summary>
        private ScanTool NodeTool(TreeNode node)
        {
            if (node.Tag is string name && node.Name == "Indicator")
            {
                var indicator = _core.ApiManager.CreateIndicator(name) as IndicatorBase;
                node.Tag = indicator == null ? null : new ScanToolIndicator(indicator);
            }
            else if (node.Tag is string conditionName && node.Name == "ScriptedCondition")
            {
                var condition = ((ApiManager)_core.ApiManager).CreateScriptedCondition(conditionName) as ScriptedConditionBase;
                node.Tag = condition == null ? null : new ScanToolScriptedCondition(condition);
            }
            else if (node.Tag is string scanName && node.Name == "Scan")
            {
                var scan = ((ApiManager)_core.ApiManager).CreateScan(scanName) as ScanBase;
                node.Tag = scan == null ? null : new ScanToolScan(scan);
            }
            return node.Tag as ScanTool;
        }

        private void ShowTool(ScanTool tool)
        {
            _propertyGrid.SetCurrentTool(null, tool, true);
        }

        /// <summary>
        /// Opens the selected tool's editor (a simple calculation's) under its line; its OK changes the tool.
        /// </summary>
        private void EditSelected()
        {
            var index = _condition.SelectedIndex;
            var view = index < 0 ? null : (_items[index] as ScanTool)?.CreatePopupView(_core);
            if (view == null)
                return;
            var popup = new ScanToolPopupHost<ScanToolPopupView>(view);
            view.ScanToolChanged += (s, e) =>
            {
                popup.Close();
                RefreshCondition();
                ShowTool(_items[index] as ScanTool);
            };
            var line = _condition.GetItemRectangle(index);
            popup.Show(_condition, new Point(line.Left, line.Bottom));
        }

        private void RemoveSelected()
        {
            var index = _condition.SelectedIndex;
            if (index < 0)
                return;
            _items.RemoveAt(index);
            RefreshCondition();
            _condition.SelectedIndex = Math.Min(index, _items.Count - 1);
        }

        private void RefreshCondition()
        {
            var selected = _condition.SelectedIndex;
            _condition.BeginUpdate();
            _condition.Items.Clear();
            foreach (var item in _items)
                _condition.Items.Add(new Item(item, Describe(item)));
            _condition.EndUpdate();
            if (selected < _items.Count)
                _condition.SelectedIndex = selected;
        }

        /// <summary>
        /// A condition item's text: a tool's own, an operation's name.
        /// </summary>
        internal static string Describe(object item)
        {
            switch (item)
            {
                case ScanTool tool: return tool.ToString();
                case ScanLexemOperation _:
                case ScanLexemCrossOperation _:
                    var lexem = (ScanLexem)item;
                    var cross = lexem as ScanLexemCrossOperation;
                    return _compare.GetOperationNameFromLexem(lexem) + (cross != null ? " (" + cross.Period + " bars)" : "");
                case ScanLexemArifmeticOperation arithmetic: return _arithmetic.GetOperationNameFromLexem(arithmetic);
                case ScanLexemCondition condition: return _logical.GetOperationNameFromLexem(condition);
                case ScanLexemOpenBracket _: return "(";
                case ScanLexemCloseBracket _: return ")";
                case ScanLexemEol _: return "EOL";
            }
            return item.ToString();
        }

        private void SaveCondition()
        {
            using (var dialog = new SaveFileDialog { Filter = "Scan (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                using (var stream = File.Create(dialog.FileName))
                    new XmlSerializer(typeof(ScanWizartState)).Serialize(stream, new ScanWizartState(GetLexems()));
            }
        }

        private void LoadCondition()
        {
            using (var dialog = new OpenFileDialog { Filter = "Scan (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                ScanWizartState state;
                using (var stream = File.OpenRead(dialog.FileName))
                    state = (ScanWizartState)new XmlSerializer(typeof(ScanWizartState)).Deserialize(stream);
                ScanWizartState.RestoreLexems(state);
                SetLexems(state.Lexems);
            }
        }

        /// <summary>
        /// A condition item as the list shows it.
        /// </summary>
        private sealed class Item
        {
            public Item(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; }

            public string Text { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
