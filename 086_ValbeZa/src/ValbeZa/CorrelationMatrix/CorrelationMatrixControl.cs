using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BarHistoryLoading;
using CorrelationSeriesModel;
using ValbeZa.Plugins;

namespace ValbeZa.CorrelationMatrix
{
    /// <summary>
    /// The correlation matrix window: the daily closes of the instruments added to it are loaded through
    /// the history manager, and each cell shows the correlation coefficient of its row's and column's
    /// instruments over the last Period bars, coloured by the template's colour levels.
    /// </summary>
    public sealed class CorrelationMatrixControl : AlroniaBaseUserControl, IWorkspaceItem
    {
        private const int DefaultPeriod = 30;

        private readonly ICore _core;
        private readonly CorrelationMatrixWorkspaceItemState _state;
        private readonly List<CorrelationSeries> _series = new List<CorrelationSeries>();
        private readonly MatrixDataGridView _grid;
        private readonly NumericUpDown _period;

        public CorrelationMatrixControl(ICore core, CorrelationMatrixWorkspaceItemState state)
        {
            _core = core;
            _state = state;
            if (_state.Period <= 0)
                _state.Period = DefaultPeriod;

            _grid = new MatrixDataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersWidth = 80,
                Name = "grdMatrix",
            };
            _period = new NumericUpDown { Minimum = 2, Maximum = 5000, Value = _state.Period, Width = 70 };
            _period.ValueChanged += (s, e) =>
            {
                _state.Period = (int)_period.Value;
                LoadTask = LoadAsync();
            };
            var add = new Button { Text = "Add...", AutoSize = true };
            add.Click += (s, e) => AddInstrument(_core.InstrumentManager?.SelectInstrument());
            var remove = new Button { Text = "Remove", AutoSize = true };
            remove.Click += (s, e) => RemoveSelected();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { add, remove, new Label { Text = "Period", AutoSize = true, Anchor = AnchorStyles.Left }, _period });
            Controls.Add(_grid);
            Controls.Add(bar);

            foreach (var symbol in _state.Symbols ?? new List<string>())
            {
                var instrument = _core.InstrumentManager?.GetInstrument(symbol);
                if (instrument != null)
                    _series.Add(NewSeries(instrument));
            }
            LoadTask = LoadAsync();
        }

        /// <summary>
        /// The last load of the instruments' bars and the matrix's recalculation.
        /// </summary>
        public Task LoadTask { get; private set; }

        public MatrixDataGridView Grid
        {
            get { return _grid; }
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            _state.Symbols = _series.Select(s => s.GetDisplayName()).ToList();
            return _state;
        }

        private CorrelationSeries NewSeries(IInstrument instrument)
        {
            return new CorrelationSeries(new BarSeriesLoader(_core, TimeFrame.Day1, _state.Period * 2), instrument);
        }

        private void AddInstrument(IInstrument instrument)
        {
            if (instrument == null || _series.Any(s => s.GetDisplayName() == instrument.Symbol))
                return;
            _series.Add(NewSeries(instrument));
            LoadTask = LoadAsync();
        }

        private void RemoveSelected()
        {
            var rows = _grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().ToList();
            foreach (var index in rows.OrderByDescending(i => i))
                _series.RemoveAt(index);
            Recalculate();
        }

        private async Task LoadAsync()
        {
            var series = _series.Select(s => s.Loader.BarsCount >= _state.Period * 2 ? s : NewSeries(s.Instrument)).ToList();
            _series.Clear();
            _series.AddRange(series);
            foreach (var item in series)
            {
                try
                {
                    item.LoadBars(await item.Loader.LoadAsync(item.Instrument));
                }
                catch (Exception exception)
                {
                    _core.Log?.InfoException("CorrelationMatrix", exception);
                }
            }
            Recalculate();
        }

        /// <summary>
        /// One row and one column per instrument, each cell the pair's coefficient.
        /// </summary>
        private void Recalculate()
        {
            _grid.Columns.Clear();
            foreach (var item in _series)
                _grid.Columns.Add(new MatrixDataGridViewTextBoxColumn { Name = item.GetDisplayName(), HeaderText = item.GetDisplayName(), Width = 70 });
            foreach (var row in _series)
            {
                var index = _grid.Rows.Add();
                _grid.Rows[index].HeaderCell.Value = row.GetDisplayName();
                for (int column = 0; column < _series.Count; column++)
                {
                    var value = row.CorrelateWith(_series[column], _state.Period);
                    var cell = _grid.Rows[index].Cells[column];
                    cell.Value = value.HasValue ? value.Value.ToString("0.00", CultureInfo.CurrentCulture) : "";
                    cell.Style.BackColor = value.HasValue ? ColorOf(value.Value) : Color.Empty;
                }
            }
        }

        /// <summary>
        /// The colour of the highest level the value reaches; the template's levels, or red below -0.5,
        /// white to 0.5 and green above.
        /// </summary>
        private Color ColorOf(double value)
        {
            var levels = _state.Template?.ColorLevels ?? new List<CorrelationMatrixColorLevel>
            {
                new CorrelationMatrixColorLevel { Level = -1, Color = Color.LightCoral },
                new CorrelationMatrixColorLevel { Level = -0.5, Color = Color.White },
                new CorrelationMatrixColorLevel { Level = 0.5, Color = Color.LightGreen },
            };
            var level = levels.Where(l => value >= l.Level).OrderBy(l => l.Level).LastOrDefault();
            return level != null ? level.Color : Color.Empty;
        }
    }
}
