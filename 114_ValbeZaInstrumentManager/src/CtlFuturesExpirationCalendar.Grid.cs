using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.InstrumentManager.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.InstrumentManager
{
    /// <summary>
    /// The other half of the futures expiration calendar: its layout, the grid's colours and filter,
    /// and the calendar's view of a future's contract months, one grid row each, made from the
    /// expiries the instrument manager lists for the future (IInstrumentManager.FuturesExpiries).
    /// </summary>
    internal sealed partial class CtlFuturesExpirationCalendar
    {
        /// <summary>
        /// A month shows as expiring this many days before its expiry.
        /// </summary>
        private const int ExpiringDays = 7;

        private NCommand setExpiryCommand;

        private enum ECategory
        {
            NONE,
            FUTURE,
            CURRENCYFUTURE
        }

        /// <summary>
        /// The connected datafeed that executes orders, whose futures the calendar lists too.
        /// </summary>
        private IDatafeed ExecutingProvider
        {
            get { return _core.RealtimeManager?.ConnectedConnections?.FirstOrDefault(d => d.DatafeedManager != null && d.DatafeedManager.IsBroker); }
        }

        /// <summary>
        /// The connected datafeed that serves history, whose futures the calendar lists too.
        /// </summary>
        private IDatafeed BackFillProvider
        {
            get { return _core.RealtimeManager?.ConnectedConnections?.FirstOrDefault(d => d.DatafeedManager != null && d.DatafeedManager.IsDatafeedProvider); }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            mainLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            toolbarLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 1 };
            legendLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
            searchTextBox = new AlroniaTextBox { Dock = DockStyle.Fill, Name = "searchTextBox" };
            searchButton = new AlroniaButton { Text = "Search", AutoSize = true };
            showExpiredCheckBox = new NCheckBox { Name = "showExpiredCheckBox", Text = "Show expired months", AutoSize = true };
            refreshButton = new AlroniaButton { Name = "refreshButton", Text = "Refresh", AutoSize = true };
            label1 = new Label { Text = "Expires today", AutoSize = true, BackColor = TodayCellColor };
            label2 = new Label { Text = "Expires within " + ExpiringDays + " days", AutoSize = true, BackColor = ExpiringCellColor };
            dataGridView = new AlroniaDataGridView
            {
                Name = "dataGridView",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
            Available = new AlroniaDataGridViewLinkColumn { Name = "Available", HeaderText = "Contract" };
            Expires = new DataGridViewTextBoxColumn { Name = "Expires", HeaderText = "Expires" };
            Expires.DefaultCellStyle.Format = "d";
            PopUpMenu = new NContextMenu(components);
            setExpiryCommand = new NCommand("Set expiry");
            PopUpMenu.Commands.Add(setExpiryCommand);

            foreach (var column in new DataGridViewColumn[] { Available, Expires })
            {
                column.Width = GetColumnWidth(column);
                column.SortMode = IsColumnSortable(column) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                dataGridView.Columns.Add(column);
            }
            foreach (DataGridViewColumn column in dataGridView.Columns)
                if (GetColumnPosition(column) >= 0 && GetColumnPosition(column) < dataGridView.Columns.Count)
                    column.DisplayIndex = GetColumnPosition(column);

            toolbarLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            toolbarLayoutPanel.Controls.Add(searchTextBox, 0, 0);
            toolbarLayoutPanel.Controls.Add(searchButton, 1, 0);
            toolbarLayoutPanel.Controls.Add(showExpiredCheckBox, 2, 0);
            toolbarLayoutPanel.Controls.Add(refreshButton, 3, 0);
            legendLayoutPanel.Controls.Add(label1, 0, 0);
            legendLayoutPanel.Controls.Add(label2, 1, 0);
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            mainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            mainLayoutPanel.Controls.Add(toolbarLayoutPanel, 0, 0);
            mainLayoutPanel.Controls.Add(dataGridView, 0, 1);
            mainLayoutPanel.Controls.Add(legendLayoutPanel, 0, 2);
            Controls.Add(mainLayoutPanel);
            Size = new System.Drawing.Size(420, 360);

            dataGridView.CellDoubleClick += DataGridViewOnCellDoubleClick;
            dataGridView.CellMouseDown += DataGridView_CellMouseDown;
            dataGridView.SelectionChanged += DataGridView_SelectionChanged;
            dataGridView.ColumnWidthChanged += (s, e) => Settings.Default().SetColumn(e.Column.Name, e.Column.Width, e.Column.DisplayIndex);
            dataGridView.ColumnDisplayIndexChanged += (s, e) => Settings.Default().SetColumn(e.Column.Name, e.Column.Width, e.Column.DisplayIndex);
            searchTextBox.TextChanged += SearchFilter_TextChanged;
            searchTextBox.PreviewKeyDown += SearchFilter_KeyDown;
            searchButton.Click += (s, e) => RefreshFilter();
            showExpiredCheckBox.CheckedChanged += ShowExpiredExpirationMonthsChanged;
            refreshButton.Click += async (s, e) => await UpdateExpirations();
            setExpiryCommand.Click += SetExpiryMenuClick;
            Disposed += (s, e) =>
            {
                InstrumentManager.Manager.InstrumentSelected -= InstrumentManagerOnInstrumentSelected;
                InstrumentManager.Manager.InstrumentSaved -= QuotesOnReceivedDataUpdated;
            };
        }

        /// <summary>
        /// Paints the rows again and applies the search text to them.
        /// </summary>
        private void RefreshGrid()
        {
            fillCurrentExpiry();
            RefreshFilter();
        }

        private void RefreshFilter()
        {
            FilterRows(searchTextBox.Text);
        }

        /// <summary>
        /// Shows the rows whose contract or expiry text holds the filter text, or whose expiry is the
        /// day of an "@date" filter.
        /// </summary>
        private void FilterRows(string filterText)
        {
            dataGridView.CurrentCell = null;
            foreach (DataGridViewRow row in dataGridView.Rows)
                row.Visible = MatchesFilterText(row, filterText) || MatchesDateFilter(row, filterText);
        }

        /// <summary>
        /// Writes each month's expiry into its row and colours the rows: the month the current
        /// instrument is at, and the expiries of today, the next days and the past.
        /// </summary>
        private void fillCurrentExpiry()
        {
            var today = DateTime.Today;
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var fx = row.Cells[Available.Name].Value as FutureExpiries;
                if (fx == null)
                    continue;
                var expiry = fx.Contract == DateTime.MaxValue ? fx.CalculatedDateTime : fx.Contract;
                row.Cells[Expires.Name].Value = expiry;
                if (_currentInstrument != null && fx.Dummy == GetDummyName() && fx.CalculatedDateTime.Date == _currentInstrument.Expiry.Date)
                    row.DefaultCellStyle.BackColor = CurrentExpirationRowColor;
                var cell = row.Cells[Expires.Name];
                if (expiry.Date == today)
                    cell.Style.BackColor = TodayCellColor;
                else if (expiry.Date > today && expiry.Date <= today.AddDays(ExpiringDays))
                    cell.Style.BackColor = ExpiringCellColor;
                else if (expiry.Date < today)
                    cell.Style.BackColor = PassedDateColor;
            }
        }

        /// <summary>
        /// The name the months of the current instrument go by.
        /// </summary>
        private string GetDummyName()
        {
            return _currentInstrument?.Name ?? _currentInstrument?.Symbol;
        }

        private FuturesExpiries GetAvailableFutureExpiries(IInstrument instrument)
        {
            return instrument == null ? null : new FuturesExpiries(new InstrumentWithSaveProperties().Load(instrument).FutureExpiriesAll);
        }

        /// <summary>
        /// The instrument as the manager holds it now: a continuous future may have rolled on since
        /// the calendar took it.
        /// </summary>
        private InstrumentWithSaveProperties GetBackFillInstrument(IInstrument instrument, FutureExpiries expiries)
        {
            var saved = instrument is Plugins.Instrument ? InstrumentManager.Manager.GetInstrument(((Plugins.Instrument)instrument).Id) : null;
            return new InstrumentWithSaveProperties().Load(saved ?? instrument);
        }

        /// <summary>
        /// Lists the months again from the instruments as they are after the continuous futures
        /// rolled on.
        /// </summary>
        private Task LoadDataFromProviders(IEnumerable<IInstrument> instruments)
        {
            return RefreshActiveInstruments(instruments.Select(i => GetBackFillInstrument(i, null)).ToList());
        }

        /// <summary>
        /// The latest data of a future's months: all of them, or one month with the expiry date
        /// loaded for it.
        /// </summary>
        private class FuturesExpiries
        {
            public FuturesExpiries(IList<FutureExpiries> all)
            {
                FuturesExpiationAll = all;
            }

            /// <summary>
            /// One month; a month itself (no month given) stands for its own data.
            /// </summary>
            protected FuturesExpiries(FutureExpiries month, DateTime? loaded)
            {
                FutureExpiry = month ?? (FutureExpiries)this;
                FuturesExpiationAll = new List<FutureExpiries> { FutureExpiry };
                ReturnDateTime = loaded;
            }

            public IList<FutureExpiries> FuturesExpiationAll { get; private set; }

            public FutureExpiries FutureExpiry { get; private set; }

            public DateTime? ReturnDateTime { get; private set; }

            public DateTime GetReturnDateTimeOrMax()
            {
                return ReturnDateTime ?? DateTime.MaxValue;
            }
        }

        /// <summary>
        /// One contract month of a future as a grid row: the month, its expiry by the future's rule,
        /// and the name of the future it belongs to (Dummy).
        /// </summary>
        private sealed class FutureExpiries : FuturesExpiries
        {
            private readonly IInstrument _instrument;

            public FutureExpiries(IInstrument instrument, FutureExpiry expiry)
                : base(null, expiry.Expiry)
            {
                _instrument = instrument;
                Name = instrument.Symbol + " " + expiry;
                Dummy = instrument.Name ?? instrument.Symbol;
                Contract = expiry.Contract;
                CalculatedDateTime = expiry.Expiry;
                IsExpired = expiry.Expiry < DateTime.Now;
            }

            public string Name { get; private set; }

            public string Dummy { get; private set; }

            public DateTime Contract { get; set; }

            public DateTime CalculatedDateTime { get; private set; }

            public bool IsExpired { get; set; }

            /// <summary>
            /// The future follows its expiry rule and rolls on from month to month.
            /// </summary>
            public bool IsContinuous
            {
                get { return _instrument.ExpiryMode != InstrumentExpiryMode.Manually; }
            }

            /// <summary>
            /// The future is at another month: Set expiry links it to this one.
            /// </summary>
            public bool IsLinkExpiryNeeded
            {
                get { return _instrument.Expiry.Date != CalculatedDateTime.Date; }
            }

            /// <summary>
            /// The month's expiry by the rule of the future as it is now (or of the instrument
            /// given): a manual expiry stays as it is.
            /// </summary>
            public FuturesExpiries LoadLatestData(InstrumentWithSaveProperties instrument = null)
            {
                var future = instrument?.Instrument ?? _instrument;
                var expiry = future.ExpiryMode == InstrumentExpiryMode.Manually || future.Expiry == default(DateTime)
                    ? CalculatedDateTime
                    : new ExpiryCalendar(future.Expiry).GetExpiry(CalculatedDateTime.Year, CalculatedDateTime.Month, future.Expiry.Day);
                return new LoadedMonth(this, expiry);
            }

            /// <summary>
            /// With expiredInactive a month that has expired is no longer active.
            /// </summary>
            public bool IsActiveExpiration(bool expiredInactive)
            {
                return !(expiredInactive && IsExpired);
            }

            public override string ToString()
            {
                return Name;
            }

            public static implicit operator FutureExpiry(FutureExpiries month)
            {
                return new FutureExpiry(month.Contract, month.CalculatedDateTime);
            }

            private sealed class LoadedMonth : FuturesExpiries
            {
                public LoadedMonth(FutureExpiries month, DateTime loaded)
                    : base(month, loaded)
                {
                }
            }
        }

        /// <summary>
        /// The months of one instrument: those the instrument manager lists for its symbol, and the
        /// month it is at.
        /// </summary>
        private sealed class FutureExpiriesCollection : List<FutureExpiries>
        {
            public FuturesExpiries Get(string dummy)
            {
                return this.FirstOrDefault(m => m.Dummy == dummy);
            }
        }

        private sealed class InstrumentWithSaveProperties
        {
            public IInstrument Instrument { get; private set; }

            public InstrumentWithSaveProperties Load(IInstrument instrument)
            {
                Instrument = instrument;
                return this;
            }

            public ECategory Category
            {
                get { return Instrument.InstrumentType == InstrumentType.Future ? ECategory.FUTURE : ECategory.NONE; }
            }

            public FutureExpiriesCollection FutureExpiriesAll
            {
                get
                {
                    var months = new FutureExpiriesCollection();
                    var listed = InstrumentManager.Manager.FuturesExpiries.FirstOrDefault(e => e.Instrument != null && e.Instrument.Symbol == Instrument.Symbol);
                    if (listed != null)
                        months.AddRange(listed.ThisYearExpiryDates.Select(e => new FutureExpiries(Instrument, e)));
                    if (Instrument.Expiry != default(DateTime) && months.All(m => m.CalculatedDateTime != Instrument.Expiry))
                        months.Add(new FutureExpiries(Instrument, new FutureExpiry(new DateTime(Instrument.Expiry.Year, Instrument.Expiry.Month, 1), Instrument.Expiry)));
                    return months;
                }
            }

            /// <summary>
            /// A future whose expiry is set by hand is at that one contract.
            /// </summary>
            public DateTime? GetCalculatedDateTimeExpiration()
            {
                return Instrument.ExpiryMode == InstrumentExpiryMode.Manually ? Instrument.Expiry : (DateTime?)null;
            }

            public static implicit operator Plugins.Instrument(InstrumentWithSaveProperties instrument)
            {
                return instrument.Instrument as Plugins.Instrument;
            }
        }

        private sealed class WaitHandle : IDisposable
        {
            private readonly Task _task;

            public WaitHandle(Task task)
            {
                _task = task;
            }

            public void WaitForFinishedHandle()
            {
                _task.Wait();
            }

            public void Dispose()
            {
                if (_task.IsCompleted)
                    _task.Dispose();
            }
        }

        /// <summary>
        /// Sets a future to the contract month the user picked: the saved instrument then stays at
        /// that expiry.
        /// </summary>
        private sealed class ExpirationDateSetter
        {
            private readonly ICore _core;

            public ExpirationDateSetter(ICore core)
            {
                _core = core;
            }

            public Task SetExpiry(IInstrument instrument, DateTime expiry)
            {
                var saved = InstrumentManager.Manager.GetInstrument(((Plugins.Instrument)instrument).Id);
                saved.Expiry = expiry;
                saved.ExpiryMode = InstrumentExpiryMode.Manually;
                _core.InstrumentManager.SaveInstrument(saved, null, default(ChangedInstrumentProperties));
                return Task.FromResult(0);
            }
        }

        /// <summary>
        /// Runs a step with the wait cursor up and its text in the log.
        /// </summary>
        private static class LoadingPanel
        {
            public static async Task ShowDuring(ICore core, string text, Func<Task> action)
            {
                core?.Log?.Info(InfoLogLevel.Info, "Instrument Manager", text);
                var cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    await action();
                }
                finally
                {
                    Cursor.Current = cursor;
                }
            }
        }

        /// <summary>
        /// The widths and places the user gave the calendar's columns, for the next calendar of the
        /// session.
        /// </summary>
        private sealed class Settings
        {
            private static readonly Settings Instance = new Settings();
            private readonly Dictionary<string, Tuple<int, int>> _columns = new Dictionary<string, Tuple<int, int>>();

            public static Settings Default()
            {
                return Instance;
            }

            public int GetColWidth(string name)
            {
                lock (_columns)
                    return _columns.TryGetValue(name, out var column) ? column.Item1 : 180;
            }

            public int GetColPos(string name)
            {
                lock (_columns)
                    return _columns.TryGetValue(name, out var column) ? column.Item2 : -1;
            }

            public void SetColumn(string name, int width, int position)
            {
                lock (_columns)
                    _columns[name] = Tuple.Create(width, position);
            }
        }
    }
}
