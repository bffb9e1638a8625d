using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.EODScreener.FV.Columns;
using ValbeZa.EODScreener.FV.Controls;
using ValbeZa.EODScreener.FV.DataProcessing;
using ValbeZa.EODScreener.FV.Parameters;
using ValbeZa.EODScreener.FV.PluginStates;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.FV
{
    /// <summary>
    /// The FinViz-style screener window: one list a filter parameter, grouped as the filter set groups
    /// them, and a grid of the export's rows that meet the chosen filters (RequestBuilder, Requester).
    /// </summary>
    internal sealed class CtlFinVizScreener : AlroniaBaseUserControl, IWorkspaceItem
    {
        private const string Title = "FinViz Screener";
        private readonly ScreenerManager _manager;
        private readonly FilterParametersSet _parameters = new FilterParametersSet();
        private readonly ReportColumns _columns = new ReportColumns();
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel _filters = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        private readonly Label _status = new Label { AutoSize = true, Padding = new Padding(6, 6, 0, 0) };
        private Requester _requester;

        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };

        public CtlFinVizScreener(IControlHost controlHost, ScreenerManager manager)
            : this(controlHost, manager, (FinVizScreenerWorkspaceItemState)null)
        {
        }

        public CtlFinVizScreener(IControlHost controlHost, ScreenerManager manager, GuiFinVizScreenerState state)
            : this(controlHost, manager, state?.Screener)
        {
        }

        public CtlFinVizScreener(IControlHost controlHost, ScreenerManager manager, FinVizScreenerWorkspaceItemState state)
        {
            _manager = manager;
            ControlHost = controlHost;
            state?.Template?.Apply2Parameters(_parameters);

            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            var screen = new Button { Text = "Screen", AutoSize = true };
            var reset = new Button { Text = "Reset", AutoSize = true };
            var columns = new Button { Text = "Columns", AutoSize = true };
            screen.Click += async (s, e) => await ScreenAsync();
            reset.Click += (s, e) => { _parameters.Reset(); BuildFilters(); };
            columns.Click += async (s, e) => { if (EditColumns()) await ScreenAsync(); };
            toolbar.Controls.AddRange(new Control[] { screen, reset, columns, _status });

            _columns.Copy(ReportColumns.AvailableColumns.Where(c => c is RcTicker || c is RcPrice || c is RcChange).OrderBy(c => c.Index));
            BuildColumns();
            _split.Panel1.Controls.Add(_filters);
            _split.Panel2.Controls.Add(Grid);
            Controls.Add(_split);
            Controls.Add(toolbar);
            Size = new Size(900, 500);
            _split.SplitterDistance = 300;
            BuildFilters();
            Disposed += (s, e) => _manager.RemoveScreener(this);
        }

        internal FilterParametersSet Parameters => _parameters;

        internal ReportColumns Columns => _columns;

        /// <summary>
        /// The chosen columns in FinViz id order, the order of the export's fields (ReportColumn.GetColumnData
        /// finds a field by it).
        /// </summary>
        private List<ReportColumn> RequestColumns => _columns.OrderBy(c => c.Index).ToList();

        /// <summary>
        /// Opens the column editor; true when its OK chose new columns.
        /// </summary>
        private bool EditColumns()
        {
            var editor = new CtlEditReportColumns(_columns) { Dock = DockStyle.Fill };
            using (var form = new Form { Text = "Columns", ClientSize = editor.Size, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(editor);
                form.ShowDialog(this);
            }
            if (editor.IsChanged)
                BuildColumns();
            return editor.IsChanged;
        }

        /// <summary>
        /// The grid's columns, in the chosen order.
        /// </summary>
        private void BuildColumns()
        {
            Grid.Rows.Clear();
            Grid.Columns.Clear();
            foreach (var column in _columns)
                Grid.Columns.Add(column.CreateDgvColumn());
        }

        /// <summary>
        /// Puts the screener in a document of the main window and screens.
        /// </summary>
        public new void Show()
        {
            if (ControlHost == null)
                _manager.Core?.GuiManager?.HostManager?.AddControl(this, Title, Title);
            base.Show();
            ScreenAsync().ContinueWith(t => { }, TaskScheduler.Default);
        }

        internal void FinVizDockUi_Show()
        {
            Show();
        }

        private void BuildFilters()
        {
            _filters.Controls.Clear();
            foreach (var group in _parameters.Groups)
            {
                _filters.Controls.Add(new Label { Text = group.DisplayName, AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
                foreach (var parameter in group)
                {
                    var list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260, Tag = parameter };
                    var values = parameter.Values ?? new FilterParameterValue[0];
                    list.Items.AddRange(values.Cast<object>().ToArray());
                    list.SelectedItem = values.FirstOrDefault(v => v.Equals(parameter.Value));
                    list.SelectedIndexChanged += (s, e) => parameter.Value = (FilterParameterValue)list.SelectedItem;
                    _filters.Controls.Add(new Label { Text = parameter.DisplayName, AutoSize = true });
                    _filters.Controls.Add(list);
                }
            }
        }

        /// <summary>
        /// Downloads the rows that meet the chosen filters and shows them.
        /// </summary>
        internal async Task ScreenAsync()
        {
            try
            {
                _status.Text = "Loading...";
                var core = _manager.Core;
                if (_requester == null)
                    _requester = new Requester(core, rows => { }, (rows, total) => { });
                var uri = new RequestBuilder(core).ConstructRequestUrl(ScreenerDataType.Overview, _parameters, "", RequestColumns, null, out var symbols);
                var result = await _requester.DownloadDataAsync(new Request(uri, RequestColumns, symbols));
                Grid.Rows.Clear();
                var requestColumns = RequestColumns;
                // Each cell is its column's value parsed from the row's text (numbers as numbers); No. is the row's place.
                foreach (var row in result)
                {
                    var cells = row.Select(v => v?.ToString()).ToArray();
                    var number = Grid.Rows.Count + 1;
                    Grid.Rows.Add(_columns.Select(c => c.ParseData(core, requestColumns, c, cells, cells[requestColumns.IndexOf(c)]) ?? (c is RcNo ? (object)number : null)).ToArray());
                }
                _status.Text = result.Count + " rows";
            }
            catch (Exception e)
            {
                _status.Text = e.Message;
            }
        }

        public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

        /// <summary>
        /// The screen as a template of the parameters set to a value other than "any".
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            var chosen = _parameters.GetAllParameters().Where(p => p.Value != string.Empty);
            return new FinVizScreenerWorkspaceItemState { Template = new FinVizTemplateItem { Params = chosen.Select(p => new FinVizTemplateItemParam(p)).ToList() } };
        }

        internal GuiFinVizScreenerState GetState()
        {
            return new GuiFinVizScreenerState { Screener = (FinVizScreenerWorkspaceItemState)Save(null) };
        }
    }
}
