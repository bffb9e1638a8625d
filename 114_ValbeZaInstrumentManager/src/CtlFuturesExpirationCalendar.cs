/*
 * Shows the futures expiries of the selected instrument in a grid and lets the user open or
 * re-date them. A load, an instrument selection or an instrument save all start UpdateExpirations.
 * It pairs expiries with cached and provider instruments, loads the latest expiry data for each in
 * parallel worker tasks, marks expired entries and posts the grid rebuild to the UI thread. It
 * then waits for the continuous expiry dates to update, loads provider data and refreshes again.
 * Each row carries its FutureExpiries object in the Available column. The show-expired check box,
 * the search text and the context menu and double-click handlers all work from that object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.InstrumentManager.Properties;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.InstrumentManager
{
    internal sealed partial class CtlFuturesExpirationCalendar : AlroniaBaseUserControl
    {
        /// <summary>
        /// Rows with exactly this back color count as the current expiration, and
        /// ShowExpiredExpirationMonthsChanged keeps them even when expired rows are hidden.
        /// </summary>
        private static readonly Color CurrentExpirationRowColor = Color.FromArgb(0, 220, 255);
        
        private static readonly Color TodayCellColor = DefaultColors.Red;
        private static readonly Color ExpiringCellColor = DefaultColors.Green;
        private static readonly Color PassedDateColor = Color.LightGray;
        private static readonly Color UpdateAvailableCellColor = Color.Yellow;
        private static readonly Color ManualEdtiCellColor = Color.LightSalmon;


        /// <summary>
        /// Used by SetExpiryMenuClick and SetExpiry to reach the instrument manager and to build
        /// the ExpirationDateSetter.
        /// </summary>
        private readonly ICore _core;
        /// <summary>
        /// Null until the first selection event, yet OnLoad already starts an update that reads it;
        /// any exception from that lookup is caught in GetFutureExpiriesFromInstrumentLinq and
        /// turns into a null result.
        /// </summary>
        private Plugins.IInstrument _currentInstrument;
        private int _visibleRowsCount;
        private ICmeManager _iCmeManager;

        private IContainer components;
        private AlroniaDataGridView dataGridView;
        private NContextMenu PopUpMenu;
        /// <summary>
        /// Every handler and filter reads a row's FutureExpiries from the Available cell and its
        /// expiry DateTime from the Expires cell, by column name.
        /// </summary>
        private AlroniaDataGridViewLinkColumn Available;
        private DataGridViewTextBoxColumn Expires;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn22;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn23;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn24;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn25;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn26;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn27;
        private TableLayoutPanel mainLayoutPanel;
        private TableLayoutPanel toolbarLayoutPanel;
        private AlroniaTextBox searchTextBox;
        private AlroniaButton searchButton;
        private NCheckBox optionCheckBox;
        private TableLayoutPanel legendLayoutPanel;
        private Label label1;
        private Label label2;
        private NCheckBox showExpiredCheckBox;
        private AlroniaButton refreshButton;

        public CtlFuturesExpirationCalendar(ICore core)
        {
            // The core is stored before InitializeComponent, so it is set before any
            // designer-wired handler can run.
            _core = core;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Subscribing in OnLoad means the handlers only run once the control's handle exists,
            // which the BeginInvoke calls further down need.
            InstrumentManager.Manager.InstrumentSelected += InstrumentManagerOnInstrumentSelected;
            InstrumentManager.Manager.InstrumentSaved += QuotesOnReceivedDataUpdated;
            ProviderMapingsOnReloadNeeded();
        }

        /// <summary>
        /// An async void wrapper, so OnLoad starts the first update and returns without waiting for
        /// it.
        /// </summary>
        private async void ProviderMapingsOnReloadNeeded()
        {
            await UpdateExpirations();
        }

        private async Task UpdateExpirations()
        {
            // Null when the lookup throws; the whole first stage is then skipped and
            // activeInstruments stays empty for LoadDataFromProviders.
            var futureExpiries = GetFutureExpiriesFromInstrumentLinq();
            
            var cachedInstruments = InstrumentManager.Manager.GetCachedInstruments();

            var activeInstruments = new HashSet<IInstrument>();
            
            if (futureExpiries != null)
            {
                // Pairs each expiry with the first cached instrument whose Name equals the
                // expiry's Dummy, or with null when none matches.
                var expiryList = futureExpiries.FuturesExpiationAll.Select(x => new { Expiry = x, instrument = cachedInstruments.Where(y => y.Name == x.Dummy ).FirstOrDefault() }).ToList();

                var instruments = expiryList.Select(x => x.instrument).Where(x => x != null).ToList();

                // Instruments from whichever of the two providers is non-null are added as well;
                // duplicates are removed by the HashSet below.
                var arrayItems = new[] { ExecutingProvider, BackFillProvider }.Where(x => x != null);

                foreach (var provider in arrayItems)
                {
                    instruments.AddRange(
                        await
                            InstrumentManager.Manager.GetCachedInstrumentsFromCacheFromProvider(provider));
                }
              

                // Duplicates are removed by IInstrument equality; the same set is later passed to
                // LoadDataFromProviders.
                activeInstruments = new HashSet<IInstrument>(instruments);

                // The wrapper exposes the Category and FutureExpiriesAll values that
                // RefreshActiveInstruments filters and expands.
                var items = activeInstruments.Select(x => new InstrumentWithSaveProperties().Load(x)).ToList();


                await RefreshActiveInstruments(items);
            }

            // RefreshActiveInstruments has already queued UpdateDataGridView with BeginInvoke, so
            // queuing RefreshGrid afterwards makes it run after the rows are rebuilt.
            BeginInvoke(new MethodInvoker(RefreshGrid));


            // This waits until every active continuous expiry date is updated. Provider data is
            // loaded only after that, so it is not read against stale continuous dates.
            using (var handler = new WaitHandle(InstrumentManager.Manager.GetAndUpdateAllActiveContinuousExpiryDates()))
            {
                // The blocking wait runs on a thread-pool thread so the UI thread stays
                // responsive.
                await Task.Run(() => handler.WaitForFinishedHandle());
            }

            await LoadDataFromProviders(activeInstruments);

            // A second refresh shows whatever LoadDataFromProviders changed.
            BeginInvoke(new MethodInvoker(RefreshGrid));

        }

        /// <summary>
        /// Never throws. Any failure is logged and returned as null: messages containing "Expire"
        /// go to Warn with a prefix, all others go to Error as the full exception text.
        /// </summary>
        private FuturesExpiries GetFutureExpiriesFromInstrumentLinq()
        {
            try
            {
                return GetAvailableFutureExpiries(_currentInstrument);
            }
            catch (Exception e)
            {
                if (e.Message.Contains("Expire"))
                {
                    InstrumentManager.Manager.AddToLogfile("FuturesExpirationCalendar->"+e.Message,ELogLevel.Warn);
                }
                else
                {
                    InstrumentManager.Manager.AddToLogfile(e.ToString(), ELogLevel.Error);
                }

                return null;
            }

        }

        /// <summary>
        /// An immutable pairing of an expiry with an optional explicit date and a selection flag;
        /// GetFutureExpiry creates these with the defaults, so there ExpiryDate is null and
        /// IsSelected is false.
        /// </summary>
        private class ExpirySelection
        {
            private readonly FutureExpiries _expiries;
            private readonly DateTime? _expiryDate;
            private readonly bool _isSelected;

            public FutureExpiries Expiries { get { return _expiries; } }
            public DateTime? ExpiryDate { get { return _expiryDate; } }
            public bool IsSelected { get { return _isSelected; } }


            public ExpirySelection(FutureExpiries expiries, DateTime? expiryDate = null, bool isSelected=false)
            {
                _expiries = expiries;
                _expiryDate = expiryDate;
                _isSelected = isSelected;
            }
        }

        private void UpdateDataGridView(IEnumerable<ExpirySelection> dataList)
        {
            // Clears the grid and adds one row per expiry; Rows.Add returns the new index, which
            // is used to fetch the row and set its Expires cell. After that the current expiry is
            // filled in, the search filter is applied, and expired rows are pruned.
            dataGridView.Rows.Clear();

            foreach (var data in dataList)
            {
                AddExpiryTimeAsNeeded(dataGridView.Rows[dataGridView.Rows.Add(data.Expiries)], data.ExpiryDate);
            }

            fillCurrentExpiry();

            if (!string.IsNullOrEmpty(searchTextBox.Text))
            {
                FilterRows(searchTextBox.Text);
            }


            // Called with null arguments because the handler reads neither of them.
            ShowExpiredExpirationMonthsChanged(null, null);
        }

        private void AddExpiryTimeAsNeeded(DataGridViewRow row, DateTime? dateTime = null)
        {
            // Without a date, the Expires cell keeps whatever the row got when it was added.
            if (dateTime != null)
            {
                row.Cells[Expires.Name].Value = dateTime;
            }
        }

        private async void InstrumentManagerOnInstrumentSelected(object sender, InstrumentManager.SelectInstrumentEventArgs args)
        {
            var newInstrument = args.Instrument;

            // Reloads only when no instrument has been chosen yet or the type or Expiry differs;
            // otherwise _currentInstrument is not replaced and the grid stays as it is.
            if (_currentInstrument == null
                || (_currentInstrument.InstrumentType != newInstrument.InstrumentType)
                || (_currentInstrument.Expiry != newInstrument.Expiry))

            {
                _currentInstrument = newInstrument;

                await UpdateExpirations();
            }
        }

        private async Task RefreshActiveInstruments(IEnumerable<InstrumentWithSaveProperties> activeInstruments)
        {
            // Only FUTURE and CURRENCYFUTURE instruments are kept, and each one is expanded into
            // its expiry selections; the list is materialized so the tasks and the matching loop
            // below share the same objects.
            var dataList = activeInstruments.Where(x => x.Category == ECategory.CURRENCYFUTURE || x.Category == ECategory.FUTURE).SelectMany(
                GetFutureExpiry).ToList();

            var loadDataTasks = dataList.Select(GetLatestExpiryDate).ToList();

            await Task.WhenAll(loadDataTasks);

            foreach (var loadDataTask in loadDataTasks)
            {
                // Each result is matched back by Equals on its FutureExpiry; Single throws if no
                // selection or more than one selection matches.
                var element = dataList.Single(x => x.Expiries.Equals(loadDataTask.Result.FutureExpiry));

                // Contract takes the date from GetReturnDateTimeOrMax, which SetExpiryMenuClick
                // later uses as the chosen expiration.
                element.Expiries.Contract = loadDataTask.Result.GetReturnDateTimeOrMax();

                // A null ExpiryDate makes the first test false, so only Contract decides: a
                // Contract of yesterday's UTC date marks the entry expired, while today's UTC date
                // does not, because the comparison is strict.
                element.Expiries.IsExpired = element.ExpiryDate <= DateTime.UtcNow.Date
                                                 || element.Expiries.Contract < DateTime.UtcNow.Date;
            }

            // Posted to the UI thread because the grid may only be changed there.
            BeginInvoke(new MethodInvoker(() => UpdateDataGridView(dataList)));
        }

        /// <summary>
        /// A saved instrument triggers a full reload, since its expiries may have changed.
        /// </summary>
        private async void QuotesOnReceivedDataUpdated(object sender, EventArgs eventArgs)
        {
            await UpdateExpirations();
        }

        private void DataGridViewOnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and out-of-range rows are ignored; rows whose Available
            // cell does not hold FutureExpiries do nothing.
            if (e.RowIndex >= 0 && e.RowIndex < dataGridView.RowCount)
            {
                var selectedFuturesExpiration = dataGridView.Rows[e.RowIndex].Cells[Available.Name].Value as FutureExpiries;

                if (selectedFuturesExpiration != null)
                {
                    SelectFutureExpiration(selectedFuturesExpiration);
                }
            }
        }

        private void SelectFutureExpiration(FutureExpiry futureExpiry)
        {
            // Looks the instrument up by dummy name, the expiry's calculated date and the current
            // instrument's Expiry.
            var instrument =
                _currentInstrument.Core.InstrumentManager.GetInstrumentByDefinition(GetDummyName(),
                                                                                    futureExpiry.CalculatedDateTime,
                                                                                    _currentInstrument.Expiry,
                                                                                    true, true);

            if (instrument == null)
            {
                // The same resource text is used as both the message and the caption.
                MessageBox.Show(Resources.SelectedFutureExpiryInstrumentCouldNotBeFound, Resources.SelectedFutureExpiryInstrumentCouldNotBeFound, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var newInstrument = new InstrumentWithSaveProperties().Load(instrument);
            // Selecting the instrument raises InstrumentSelected again, which reloads this grid
            // only under the type-or-Expiry rule in InstrumentManagerOnInstrumentSelected.
            BeginInvoke(new MethodInvoker(() => InstrumentManager.Manager.SelectInstrument(newInstrument)));
        }

        private async void SetExpiryMenuClick(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is used; without a selection, or without a
                // FutureExpiries in it, the handler returns quietly.
                if (dataGridView.SelectedRows.Count <= 0)
                {
                    return;
                }

                var fx = dataGridView.SelectedRows[0].Cells[Available.Name].Value as FutureExpiries;
                if (fx == null)
                {
                    return;
                }

                // Contract is the date that RefreshActiveInstruments filled in from the latest
                // loaded data.
                var selectedExpiration = fx.Contract;

                var instrument =
                    _core.InstrumentManager.GetInstrumentByDefinition(_currentInstrument.Name,
                                                                   selectedExpiration,
                                                                   _currentInstrument.Expiry,
                                                                   true, true);

                await SetExpiry(instrument, selectedExpiration);
            }
            catch (Exception ex)
            {
                // Any failure is logged instead of leaving this async void handler.
                InstrumentManager.Manager.AddToLogfile(ex.ToString(), ELogLevel.Error);
            }
        }

        private async Task SetExpiry(IInstrument instrument, DateTime selectedExpiration)
        {
            ExpirationDateSetter expirationDateSetter = new ExpirationDateSetter(_core);
            // The provider update runs while a loading panel is shown, and the grid is reloaded
            // only after it finishes.
            await LoadingPanel.ShowDuring(_core, Resources.SetInstrumentValueOnProvider, async () => await expirationDateSetter.SetExpiry(instrument, selectedExpiration));

            await UpdateExpirations();
        }

        private void SearchFilter_TextChanged(object sender, EventArgs e)
        {
            this.RefreshFilter();
        }

        private void DataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only right-clicks on data rows open the menu, and only when the row's Available cell
            // has a value.
            if (e.Button != MouseButtons.Right || e.RowIndex < 0)
            {
                return;
            }

            DataGridView grid = dataGridView;

            var row = grid.Rows[e.RowIndex];
            if (row.Cells[Available.Name].Value == null)
            {
                return;
            }

            // Selecting the row first makes the menu commands act on the row that was clicked.
            row.Selected = true;
            PopUpMenu.Show(dataGridView, e.Location);
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            var grid = sender as DataGridView;
            if (grid == null)
            {
                return;
            }


            // Without a usable selection the first command's visibility is left as it was.
            if (grid.SelectedRows == null || grid.SelectedRows.Count <= 0 ||
                grid.SelectedRows[0].Cells[Available.Name].Value == null)
            {
                return;
            }

            if (grid.SelectedRows[0].Cells[Available.Name].Value != null)
            {
                var fx = grid.SelectedRows[0].Cells[Available.Name].Value as FutureExpiries;
                if (fx != null)
                {
                    // The first menu command is shown only for expiries that report
                    // IsLinkExpiryNeeded.
                    PopUpMenu.Commands[0].Visible = fx.IsLinkExpiryNeeded;
                }
                else
                {
                    PopUpMenu.Commands[0].Visible = false;
                }
            }
        }

        private void SearchFilter_KeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Escape clears the search text and reapplies the filter.
            if (e.KeyCode == Keys.Escape)
            {
                searchTextBox.Text = "";
                this.RefreshFilter();
            }
        }

        private void ShowExpiredExpirationMonthsChanged(object sender, EventArgs e)
        {
            // FirstDisplayedScrollingRowIndex is -1 when no row is shown, so it falls back to 0.
            var currentPadLocation = dataGridView.FirstDisplayedScrollingRowIndex >= 0
                                         ? dataGridView.FirstDisplayedScrollingRowIndex
                                         : 0;

            // A row stays if expired rows are to be shown, if IsRowRemovable says to keep it, or
            // if it is colored as the current expiration.
            var rowsToShow = dataGridView.Rows.Cast<DataGridViewRow>()
                .Where(r => showExpiredCheckBox.Checked || !IsRowRemovable(r, true)
                            || (r.DefaultCellStyle.BackColor == CurrentExpirationRowColor))
                .ToList();

            // Rows left out are not kept anywhere, so checking the box again brings them back only
            // after the next UpdateDataGridView rebuild.
            dataGridView.Rows.Clear();

            dataGridView.Rows.AddRange(rowsToShow.ToArray());

            // The scroll position is restored only if it still exists, e.g. an old index of 12
            // with 8 remaining rows is dropped.
            if (currentPadLocation < dataGridView.RowCount)
            {
                dataGridView.FirstDisplayedScrollingRowIndex = currentPadLocation;
            }

            fillCurrentExpiry();
        }

        private Task<FuturesExpiries> GetLatestExpiryDate(ExpirySelection data)
        {
            // Continuous expiries load through the backfill instrument. If that fails, the failure
            // is logged, and the entry from that instrument's FutureExpiriesAll matching the Dummy
            // is returned. If that collection is null, the original entry is returned unchanged.
            if (data.Expiries.IsContinuous)
            {
                var instrument = GetBackFillInstrument(_currentInstrument, data.Expiries);
                var element = data.Expiries;

                return Task.Run(() =>
                {
                    try
                    {
                        return element.LoadLatestData(instrument);
                    }
                    catch (Exception e)
                    {
                        if (e.Message.Contains("Expire"))
                        {
                            InstrumentManager.Manager.AddToLogfile("FuturesExpirationCalendar->" + e.Message, ELogLevel.Warn);
                        }
                        else
                        {
                            InstrumentManager.Manager.AddToLogfile(e.ToString(), ELogLevel.Error);
                        }
                    }

                    if (instrument.FutureExpiriesAll != null)
                    {
                        return instrument.FutureExpiriesAll.Get(element.Dummy);
                    }

                    InstrumentManager.Manager.AddToLogfile(data.Expiries.Name + "-" + data.Expiries.Dummy + " no futurexify_all for continuous?", ELogLevel.Error);
                    return element;
                });
            }

            // Non-continuous expiries load their latest data directly on a thread-pool thread.
            return Task.Run(() => data.Expiries.LoadLatestData());
        }

        private IEnumerable<ExpirySelection> GetFutureExpiry(InstrumentWithSaveProperties instrument)
        {
            // When the instrument has a calculated expiration, only expiries with that exact
            // CalculatedDateTime are kept; otherwise all of them are kept.
            var calculatedContract = instrument.GetCalculatedDateTimeExpiration();

            var expiries = instrument.FutureExpiriesAll.Select(x => new ExpirySelection(x));

            return calculatedContract != null
                       ? expiries.Where(x => x.Expiries.CalculatedDateTime == calculatedContract)
                       : expiries;
        }

        /// <summary>
        /// override the default so that no colum is clickable, else we need to implement a custom comparison logic!
        /// </summary>
        private bool IsColumnSortable(DataGridViewColumn col)
        {
            return false;
        }

        private int GetColumnWidth(DataGridViewColumn col)
        {
            // Width and, below, position are read from the settings by column name.
            return Settings.Default().GetColWidth(col.Name);
        }

        private bool IsColumnVisible(DataGridViewColumn col)
        {
            return false;
        }

        private int GetColumnPosition(DataGridViewColumn col)
        {
            return Settings.Default().GetColPos(col.Name);
        }

        private void AddRow(DataGridViewRow rowToAdd, int row2Pos)
        {
            // Inserts at the given index when it lies within the current rows; otherwise appends,
            // e.g. index 5 with 3 rows appends.
            if (row2Pos < dataGridView.RowCount
                && row2Pos >= 0)
            {
                dataGridView.Rows.Insert(row2Pos, rowToAdd);
            }
            else
            {
                dataGridView.Rows.Add(rowToAdd);
            }
        }

        /// <summary>
        /// indicates if the row should be removed from the list
        /// </summary>
        private bool IsRowRemovable(DataGridViewRow row, bool showExpiredMonths)
        {
            // Rows holding FutureExpiries are removable when IsActiveExpiration returns false; any
            // other row is made visible and kept.
            var fx = row.Cells[Available.Name].Value as FutureExpiries;
            if (fx != null)
            {
                return !fx.IsActiveExpiration(showExpiredMonths);
            }

            row.Visible = true;
            return false;
        }

        private bool MatchesFilterText(DataGridViewRow row, string filterText)
        {
            // An empty filter matches every row.
            if (string.IsNullOrEmpty(filterText))
            {
                return true;
            }

            // Only the cell text is upper-cased, so filterText must already be upper case for
            // letters to match.
            if (row.Cells[Available.Name].EditedFormattedValue.ToString().ToUpper().Contains(filterText))
            {
                return true;
            }

            if (row.Cells[Expires.Name].EditedFormattedValue.ToString().ToUpper().Contains(filterText))
            {
                return true;
            }

            return false;
        }

        private bool MatchesDateFilter(DataGridViewRow row, string filterText)
        {
            if (string.IsNullOrEmpty(filterText))
            {
                return true;
            }

            try
            {
                // Rows only match when the text contains '@' and the row holds FutureExpiries;
                // such rows that are not expired always match.
                var fx = row.Cells[Available.Name].Value as FutureExpiries;

                if (!filterText.Contains("@") || fx == null)
                {
                    return false;
                }

                if (!fx.IsExpired)
                {
                    return true;
                }

                DateTime result;

                // After the leading '@' characters are trimmed, the rest must parse as a date, and
                // the row's Expires value must fall on the same day.
                if (DateTime.TryParse(filterText.TrimStart('@'), out result))
                {
                    var expires = row.Cells[Expires.Name].Value as DateTime?;

                    if (expires != null)
                    {
                        return IsSameDay(expires.Value, result);
                    }
                }
            }
            catch (Exception e)
            {
                InstrumentManager.Manager.AddToLogfile(e.ToString(), ELogLevel.Error);
            }
            return false;
        }
        private static bool IsSameDay(DateTime date1, DateTime date2)
        {
            // True on the same calendar day, or when the two values are less than 24 hours apart,
            // so 23:00 and 22:00 the next day also match.
            return (date1.Year == date2.Year) && (date1.Month == date2.Month) && (date1.Day == date2.Day) ||
                   Math.Abs((date1 - date2).TotalDays) < 1;
        }
    }
}
