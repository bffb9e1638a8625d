using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Time and sales: the instrument's trades, newest first; trades whose size a quantity filter
    /// holds are left out, and those a quantity alert holds take the alert's colours.
    /// </summary>
    public sealed class TimeSalesControl : AlroniaBaseUserControl, ITimeSalesControl, IWorkspaceItem
    {
        private const int MaxRows = 500;

        private readonly ICore _core;
        private readonly DataGridView _trades;
        private readonly TimeSalesSubscribeDelegate _subscriber;
        private IInstrument _instrument;
        private bool _showExchange;

        public TimeSalesControl(ICore core)
        {
            _core = core;
            _subscriber = info => Post(() => OnTimeSales(info));
            Settings = new TimeSalesSettings();
            _trades = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (var name in new[] { "Time", "Price", "Size", "Exchange" })
                _trades.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, SortMode = DataGridViewColumnSortMode.NotSortable });
            _trades.Columns["Exchange"].Visible = false;
            _trades.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                    PriceSelected?.Invoke(this, new EventArgs<string>(Convert.ToString(_trades.Rows[e.RowIndex].Cells["Price"].Value)));
            };
            Controls.Add(_trades);
            ApplySettings();
        }

        /// <summary>A click on a trade gives its price (as shown) to the DOM beside it.</summary>
        public event EventHandler<EventArgs<string>> PriceSelected;

        public TimeSalesSettings Settings { get; private set; }

        public event EventHandler PreferredWidthChanged;

        public IInstrument Instrument
        {
            get { return _instrument; }
            set
            {
                if (_instrument != null)
                    _core.RealtimeManager?.UnsubscribeTimeSales(_instrument, _subscriber);
                _instrument = value;
                _trades.Rows.Clear();
                if (_instrument != null)
                    _core.RealtimeManager?.SubscribeTimeSales(_instrument, _subscriber);
            }
        }

        public bool ShowExchange
        {
            get { return _showExchange; }
            set
            {
                _showExchange = value;
                _trades.Columns["Exchange"].Visible = value;
            }
        }

        public int PreferredWidth
        {
            get { return Settings.TimeSalesWidth > 0 ? Settings.TimeSalesWidth : 240; }
        }

        private void Post(Action action)
        {
            GuiThread.Post(this, _core, action);
        }

        private void OnTimeSales(DatafeedTimeSalesInfo info)
        {
            if (Settings.QuantityFilters.Any(f => f.IsBlock(info)))
                return;
            _trades.Rows.Insert(0, info.Timestamp.ToString("HH:mm:ss"), info.Price.ToString("F" + ((_instrument as Instrument)?.Digits ?? 2)), info.Size, info.Exchange);
            ColourBySide(_trades.Rows[0].DefaultCellStyle, info.Price, _core.RealtimeManager?.GetLastQuote(_instrument));
            var alert = Settings.QuantityAlerts.FirstOrDefault(a => a.IsAlert(info));
            if (alert != null)
            {
                _trades.Rows[0].DefaultCellStyle.BackColor = alert.BackColor;
                _trades.Rows[0].DefaultCellStyle.ForeColor = alert.ForeColor;
            }
            if (_trades.Rows.Count > MaxRows)
                _trades.Rows.RemoveAt(MaxRows);
        }

        /// <summary>
        /// A trade takes the colours of where it traded against the last bid and ask; one at the day's high or low
        /// takes that colour as its text colour. Colours left empty keep the grid's own.
        /// </summary>
        private void ColourBySide(DataGridViewCellStyle style, double price, Level1Quote quote)
        {
            if (quote == null || quote.Bid <= 0 || quote.Ask <= 0)
                return;
            var side = price > quote.Ask ? Tuple.Create(Settings.AboveAskBackColor, Settings.AboveAskForeColor)
                : price == quote.Ask ? Tuple.Create(Settings.AtAskBackColor, Settings.AtAskForeColor)
                : price < quote.Bid ? Tuple.Create(Settings.BelowBidBackColor, Settings.BelowBidForeColor)
                : price == quote.Bid ? Tuple.Create(Settings.AtBidBackColor, Settings.AtBidForeColor)
                : Tuple.Create(Settings.InSpreadBackColor, Settings.InSpreadForeColor);
            var fore = quote.High > 0 && price >= quote.High ? Settings.DailyHighColor : quote.Low > 0 && price <= quote.Low ? Settings.DailyLowColor : side.Item2;
            if (!side.Item1.IsEmpty)
                style.BackColor = side.Item1;
            if (!fore.IsEmpty)
                style.ForeColor = fore;
        }

        /// <summary>
        /// The grid draws with the settings' font, background and price and size alignments.
        /// </summary>
        private void ApplySettings()
        {
            if (Settings.Font != null)
                _trades.Font = Settings.Font;
            if (!Settings.BackgroundColor.IsEmpty)
                _trades.BackgroundColor = _trades.DefaultCellStyle.BackColor = Settings.BackgroundColor;
            _trades.Columns["Price"].DefaultCellStyle.Alignment = Alignment(Settings.PriceAlignment);
            _trades.Columns["Size"].DefaultCellStyle.Alignment = Alignment(Settings.SizeAlignment);
        }

        private static DataGridViewContentAlignment Alignment(StringHorizontalAlignment alignment)
        {
            return alignment == StringHorizontalAlignment.Left ? DataGridViewContentAlignment.MiddleLeft
                : alignment == StringHorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Edits the settings in a property grid; the new width is announced to the host.
        /// </summary>
        public void ShowSettingsDialog()
        {
            var edited = Settings.Clone();
            using (var form = new Form { Text = "Time & Sales", Width = 420, Height = 520, StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = edited });
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            ApplyTemplate(new TimesSalesTemplate { Settings = edited });
        }

        public void ApplyTemplate(TemplateItem template)
        {
            var settings = (template as TimesSalesTemplate)?.Settings;
            if (settings == null)
                return;
            var width = PreferredWidth;
            Settings = settings.Clone();
            ApplySettings();
            if (width != PreferredWidth)
                PreferredWidthChanged?.Invoke(this, EventArgs.Empty);
        }

        public TemplateItem GetTemplate()
        {
            return new TimesSalesTemplate { Settings = Settings.Clone() };
        }

        public System.Collections.Generic.IEnumerable<IWorkspaceItem> SubItems
        {
            get { return Enumerable.Empty<IWorkspaceItem>(); }
        }

        /// <summary>
        /// A time and sales window is kept with the workspace by its instrument and settings.
        /// </summary>
        public WorkspaceItemState Save(System.Collections.Generic.IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new TimesSalesWorkspaceItemState
            {
                IsDefaultCaption = true,
                InstrumentState = _instrument == null ? null : InstrumentState.GetState(_core, _instrument),
                Template = GetTemplate()
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Instrument = null;
            base.Dispose(disposing);
        }
    }
}
