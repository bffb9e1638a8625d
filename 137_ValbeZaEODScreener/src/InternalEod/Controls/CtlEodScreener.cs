using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.EODScreener.Grid;
using ValbeZa.EODScreener.InternalEod.Columns;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Plugins;
using FilterParametersSet = ValbeZa.EODScreener.InternalEod.Parameters.FilterParametersSet;

namespace ValbeZa.EODScreener.InternalEod.Controls
{
    /// <summary>
    /// The end-of-day screener window: the filter parameters of its set on the left, the symbols to
    /// screen ("all" or a list) and the rows the screener's server returns for the visible columns on
    /// the right. A click on a column header sorts the rows; the header's context menu shows and hides
    /// columns; Export writes the rows to a CSV file. Its filters, symbols, columns and sorting are kept
    /// in its state.
    /// </summary>
    internal sealed class CtlEodScreener : AlroniaBaseUserControl, IWorkspaceItem
    {
        private const string Title = "EOD Screener";

        private readonly ScreenerManager _manager;
        private readonly bool _isPro;
        private readonly FilterParametersSet _parameters;
        private readonly List<Column> _columns = new List<Column>
        {
            new Symbol(), new Price(), new Change(), new Volume(), new AvgVolume(), new Gap(), new FromOpen(),
            new Sma20Percent(), new Sma50Percent(), new Rsi14(), new Atr14(),
        };
        private readonly SplitContainer _split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
        private readonly TableLayoutPanel _filters = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
        private readonly TextBox _symbols = new TextBox { Width = 220, Text = "all" };
        private readonly Label _status = new Label { AutoSize = true, Padding = new Padding(6, 6, 0, 0) };
        private readonly EodDataGridView _grid = new EodDataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, VirtualMode = true, ReadOnly = true, AllowUserToAddRows = false,
            AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
        };

        public CtlEodScreener(IControlHost controlHost, ScreenerManager manager)
            : this(controlHost, manager, (EndOfDayScreenerWorkspaceItemState)null)
        {
        }

        public CtlEodScreener(IControlHost controlHost, ScreenerManager manager, GuiEODScreenerState state)
            : this(controlHost, manager, state?.Screener)
        {
        }

        public CtlEodScreener(IControlHost controlHost, ScreenerManager manager, EndOfDayScreenerWorkspaceItemState state)
        {
            _manager = manager;
            _isPro = state?.IsPro ?? false;
            _parameters = new FilterParametersSet(_isPro);
            _grid.Core = manager.Core;
            ControlHost = controlHost;

            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            var screen = new Button { Text = "Screen", AutoSize = true };
            var reset = new Button { Text = "Reset", AutoSize = true };
            var export = new Button { Text = "Export", AutoSize = true };
            screen.Click += async (s, e) => await ScreenAsync();
            reset.Click += (s, e) => { _parameters.Reset(); BuildFilters(); };
            export.Click += (s, e) => _grid.Export2Excel();
            toolbar.Controls.AddRange(new Control[] { new Label { Text = "Symbols", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _symbols, screen, reset, export, _status });

            _split.Panel1.Controls.Add(_filters);
            _split.Panel2.Controls.Add(_grid);
            Controls.Add(_split);
            Controls.Add(toolbar);
            Size = new Size(900, 500);
            _split.SplitterDistance = 260;

            if (state != null)
                Restore(state);
            BuildFilters();
            BuildColumns();
            if (state?.GuiState != null)
                _split.Panel1Collapsed = state.GuiState.IsFilterPanelCollapsed;
            _pendingSorting = state?.GuiState?.DataGridViewState;
            Disposed += (s, e) => _manager.RemoveScreener(this);
        }

        private EndOfDayScreenerDataGridViewWorkspaceItemState _pendingSorting;

        internal FilterParametersSet Parameters => _parameters;

        internal EodDataGridView Grid => _grid;

        internal string Symbols
        {
            get { return _symbols.Text; }
            set { _symbols.Text = value; }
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

        /// <summary>
        /// Asks the screener's server for the rows of the symbols that meet the filters, with the visible
        /// columns, and shows them (sorted as before, if they were).
        /// </summary>
        internal async Task ScreenAsync()
        {
            _status.Text = "Loading...";
            try
            {
                var columns = _columns.Where(c => c.IsVisible).Cast<ValbeZa.Internal.Eod.Columns.Column>().ToList();
                var data = await _manager.LoadDataAsync(columns, string.IsNullOrWhiteSpace(Symbols) ? "all" : Symbols.Trim(), _parameters);
                var rows = data.Skip(1).ToList();
                _grid.SetData(rows);
                _grid.Invalidate();
                _status.Text = rows.Count + " rows";
                var sorting = _pendingSorting;
                _pendingSorting = null;
                if (sorting != null && sorting.SortColumnOrder != SortOrder.None && sorting.SortColumnIndex >= 0 && sorting.SortColumnIndex < _grid.Columns.Count)
                    _grid.Sort(_grid.Columns[sorting.SortColumnIndex], sorting.SortColumnOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
            }
            catch (Exception exception)
            {
                _status.Text = exception.GetBaseException().Message;
                _manager.Core?.Log?.InfoException(LogSources.EODScreener, exception);
            }
        }

        /// <summary>
        /// A row per filter parameter: its values to pick from (the parameter's combo box), or, for a parameter without values, a
        /// range typed as "from,to".
        /// </summary>
        private void BuildFilters()
        {
            _filters.SuspendLayout();
            _filters.Controls.Clear();
            _filters.RowStyles.Clear();
            _filters.RowCount = 0;
            foreach (var parameter in _parameters.Parameters)
            {
                var label = new Label { Text = parameter.DisplayName, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
                ComboBox box;
                if (parameter.Values.Length > 0)
                {
                    var filterBox = new FilterParameterComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
                    _filters.Controls.Add(filterBox);
                    filterBox.AttachParameter(parameter);
                    box = filterBox;
                }
                else
                {
                    box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Width = 140, Text = parameter.IsDefault ? string.Empty : parameter.GetValueId() };
                    var p = parameter;
                    box.TextChanged += (s, e) => p.SetValueById(((ComboBox)s).Text.Trim());
                }
                box.Name = parameter.Id;
                _filters.RowCount++;
                _filters.Controls.Add(label, 0, _filters.RowCount - 1);
                _filters.Controls.Add(box, 1, _filters.RowCount - 1);
            }
            _filters.ResumeLayout();
        }

        /// <summary>
        /// The grid's columns: the visible ones, each with its cell style; the header's context menu
        /// shows and hides them.
        /// </summary>
        private void BuildColumns()
        {
            _grid.DataSource = null;
            _grid.Columns.Clear();
            foreach (var column in _columns.Where(c => c.IsVisible))
            {
                var dgvColumn = column.CreateDgvColumn();
                dgvColumn.Name = column.Id;
                dgvColumn.HeaderText = column.DisplayName ?? column.Id;
                dgvColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                if (column.Style != null)
                {
                    if (column.Style.Font != null)
                        dgvColumn.DefaultCellStyle.Font = column.Style.Font;
                    if (!column.Style.BackColor.IsEmpty)
                        dgvColumn.DefaultCellStyle.BackColor = column.Style.BackColor;
                    if (!column.Style.ForeColor.IsEmpty)
                        dgvColumn.DefaultCellStyle.ForeColor = column.Style.ForeColor;
                }
                _grid.Columns.Add(dgvColumn);
            }

            var menu = new ContextMenuStrip();
            foreach (var column in _columns)
            {
                var c = column;
                menu.Items.Add(new ToolStripMenuItem(c.DisplayName ?? c.Id, null, async (s, e) =>
                {
                    c.IsVisible = !c.IsVisible;
                    BuildColumns();
                    await ScreenAsync();
                }) { Checked = c.IsVisible, Enabled = !(c is Symbol) });
            }
            foreach (DataGridViewColumn dgvColumn in _grid.Columns)
                dgvColumn.HeaderCell.ContextMenuStrip = menu;
        }

        private void Restore(EndOfDayScreenerWorkspaceItemState state)
        {
            if (state.Template != null)
            {
                Symbols = state.Template.SymbolsInput ?? Symbols;
                state.Template.Apply2Parameters(_parameters);
            }
            foreach (var columnState in state.ColumnStates ?? new List<EndOfDayScreenerColumnState>())
            {
                var column = _columns.FirstOrDefault(c => c.Id == columnState.Column);
                if (column == null)
                    continue;
                column.IsVisible = columnState.IsVisible || column is Symbol;
                column.Style = columnState.Style;
            }
        }

        /// <summary>
        /// The screen as it stands: filters, symbols, columns, sorting and the filter panel.
        /// </summary>
        internal EndOfDayScreenerWorkspaceItemState SaveState()
        {
            var sorted = _grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.HeaderCell.SortGlyphDirection != SortOrder.None);
            return new EndOfDayScreenerWorkspaceItemState
            {
                IsPro = _isPro,
                Template = new EndOfDayScreenerTemplateItem(_parameters) { IsPro = _isPro, SymbolsInput = Symbols },
                ColumnStates = _columns.Select(c => new EndOfDayScreenerColumnState { Column = c.Id, IsVisible = c.IsVisible, Style = c.Style }).ToList(),
                GuiState = new EndOfDayScreenerGuiWorkspaceItemState
                {
                    IsFilterPanelCollapsed = _split.Panel1Collapsed,
                    DataGridViewState = new EndOfDayScreenerDataGridViewWorkspaceItemState
                    {
                        SortColumnIndex = sorted?.Index ?? -1,
                        SortColumnOrder = sorted?.HeaderCell.SortGlyphDirection ?? SortOrder.None,
                    },
                },
            };
        }

        internal GuiEODScreenerState GetState()
        {
            return new GuiEODScreenerState { Screener = SaveState() };
        }

        public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return SaveState();
        }
    }
}
