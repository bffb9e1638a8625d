using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DomCellStyling;
using OrderEntryPanels;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    /// <summary>
    /// The DOM ladder: one row a price tick, the book's bid sizes left of the price and its ask
    /// sizes right of it; a click in the buy or sell column places a limit order of the order entry
    /// quantity at the row's price through the trading manager. Time and sales stands beside it.
    /// </summary>
    public sealed class DomTradingPad : AlroniaBaseUserControl, IChartTradingPad, IWorkspaceItem
    {
        private const int LevelsAround = 10;

        private readonly ICore _core;
        private DOMSettings _settings = DOMSettings.Current;
        private readonly TradingGridView _ladder;
        private readonly OrderEntryPanel _orderEntry;
        private readonly TimeSalesControl _timeSales;
        private readonly Level2SubscribeDelegate _level2Subscriber;
        private readonly Level1SubscribeDelegate _level1Subscriber;
        /// <summary>Size of each side's market maker at each price.</summary>
        private readonly Dictionary<Tuple<Level2UpdateType, string, double>, int> _book = new Dictionary<Tuple<Level2UpdateType, string, double>, int>();
        private Instrument _instrument;
        private double _last;
        private bool _refreshQueued;

        public DomTradingPad(ICore core)
        {
            _core = core;
            _level2Subscriber = update => Post(() => OnLevel2(update));
            _level1Subscriber = quote => Post(() => { _last = quote.LastPrice; QueueRefresh(); });

            _ladder = new TradingGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            foreach (var name in new[] { "Buy", "Bid", "Price", "Ask", "Sell" })
                _ladder.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = name, SortMode = DataGridViewColumnSortMode.NotSortable });
            _ladder.CellClick += OnLadderCellClick;
            _ladder.CellMouseDown += OnLadderCellMouseDown;
            ApplySettings();

            _orderEntry = new OrderEntryPanel { Dock = DockStyle.Top, Quantity = 1 };

            _timeSales = new TimeSalesControl(core) { Dock = DockStyle.Right };
            _timeSales.Width = _timeSales.PreferredWidth;
            _timeSales.PreferredWidthChanged += (s, e) => _timeSales.Width = _timeSales.PreferredWidth;

            Controls.Add(_ladder);
            Controls.Add(_timeSales);
            Controls.Add(_orderEntry);
            // The Buy and Sell cells follow the orders: a cancelled, replaced or filled order moves its colour.
            if (core.TradingManager != null)
                core.TradingManager.OrderStateChanged += OnOrderStateChanged;
        }

        /// <summary>A right click on a row selects its price for the row menu.</summary>
        public event EventHandler<EventArgs<string>> PriceSelected;

        internal TimeSalesControl TimeSales
        {
            get { return _timeSales; }
        }

        internal DataGridView Ladder
        {
            get { return _ladder; }
        }

        /// <summary>
        /// Takes the shared DOM settings again (after the settings dialog saved them).
        /// </summary>
        public void RefreshShared()
        {
            _settings = DOMSettings.Current;
            ApplySettings();
            RefreshLadder();
        }

        private void ApplySettings()
        {
            // The ladder's font and colours are the DOM settings'.
            _ladder.Font = _settings.Font;
            _ladder.EnableHeadersVisualStyles = false;
            _ladder.ColumnHeadersDefaultCellStyle.BackColor = _settings.HeaderBackColor;
            _ladder.ColumnHeadersDefaultCellStyle.ForeColor = _settings.HeaderForeColor;
            _ladder.Columns["Price"].DefaultCellStyle.BackColor = _settings.DefaultPriceBackColor;
            _ladder.Columns["Price"].DefaultCellStyle.ForeColor = _settings.DefaultPriceForeColor;
            foreach (var name in new[] { "Bid", "Ask" })
            {
                _ladder.Columns[name].DefaultCellStyle.BackColor = _settings.DefaultSizeBackColor;
                _ladder.Columns[name].DefaultCellStyle.ForeColor = _settings.DefaultSizeForeColor;
            }
        }

        public Instrument Instrument
        {
            get { return _instrument; }
        }

        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return Enumerable.Empty<IWorkspaceItem>(); }
        }

        /// <summary>
        /// A DOM window is kept with the workspace by its instrument.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return new DomWorkspaceItemState { InstrumentState = _instrument == null ? null : InstrumentState.GetState(_core, _instrument) };
        }

        /// <summary>
        /// Shows the ladder of the instrument: the pad leaves the previous one's book and takes the
        /// new one's.
        /// </summary>
        public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
        {
            Unsubscribe();
            _instrument = instrument;
            _timeSales.Instrument = instrument;
            _book.Clear();
            _last = 0;
            if (instrument != null && _core.RealtimeManager != null)
            {
                _last = _core.RealtimeManager.GetLastQuote(instrument)?.LastPrice ?? 0;
                _core.RealtimeManager.SubscribeLevel1(instrument, _level1Subscriber);
                _core.RealtimeManager.SubscribeLevel2(instrument, _level2Subscriber);
            }
            RefreshLadder();
        }

        private void Post(Action action)
        {
            GuiThread.Post(this, _core, action);
        }

        private void OnOrderStateChanged(object sender, OrderEventArgs e)
        {
            Post(RefreshLadder);
        }

        /// <summary>
        /// A market maker's size at a price; size 0 takes it off the book.
        /// </summary>
        private void OnLevel2(DatafeedLevel2Update update)
        {
            var key = Tuple.Create(update.UpdateType, update.MarketMaker ?? string.Empty, update.Price);
            if (update.Size > 0)
                _book[key] = update.Size;
            else
                _book.Remove(key);
            QueueRefresh();
        }

        /// <summary>
        /// Updates that arrive while a refresh is queued share it: the ladder is rebuilt once a
        /// batch of queued updates, after all of them are in the book.
        /// </summary>
        private void QueueRefresh()
        {
            if (!IsHandleCreated)
            {
                RefreshLadder();
                return;
            }
            if (_refreshQueued)
                return;
            _refreshQueued = true;
            BeginInvoke(new Action(() =>
            {
                _refreshQueued = false;
                RefreshLadder();
            }));
        }

        private double TickSize
        {
            get { return _instrument != null && _instrument.TickSize > 0 ? _instrument.TickSize : 0.01; }
        }

        private static int SizeAt(ILookup<double, KeyValuePair<Tuple<Level2UpdateType, string, double>, int>> levels, Level2UpdateType side, double level, double price, double tick)
        {
            return levels[level].Where(p => p.Key.Item1 == side && Math.Abs(p.Key.Item3 - price) < tick / 2).Sum(p => p.Value);
        }

        /// <summary>
        /// The ladder runs from ten ticks above the highest ask down to ten ticks below the lowest
        /// bid, or around the last price while the book is empty.
        /// </summary>
        private void RefreshLadder()
        {
            // The price the user scrolled to stays the ladder's first shown row (a ladder not scrolled
            // shows its top).
            var first = _ladder.FirstShownRowIndex;
            var firstPrice = first > 0 ? _ladder.Rows[first].Tag as double? : null;
            _ladder.ClearRows();
            var tick = TickSize;
            var prices = _book.Keys.Select(k => k.Item3).ToList();
            if (prices.Count == 0 && _last > 0)
                prices.Add(_last);
            if (prices.Count == 0)
                return;
            var top = Math.Round(prices.Max() / tick) + LevelsAround;
            var bottom = Math.Round(prices.Min() / tick) - LevelsAround;
            var digits = _instrument?.Digits ?? 2;
            var orders = WorkingOrders();
            // The book's entries by their nearest tick, so a row looks at its own level's only.
            var levels = _book.ToLookup(p => Math.Round(p.Key.Item3 / tick));
            var rows = new List<DataGridViewRow>();
            for (var level = top; level >= bottom; level--)
            {
                var price = Math.Round(level * tick, 9);
                var bid = SizeAt(levels, Level2UpdateType.Bid, level, price, tick);
                var ask = SizeAt(levels, Level2UpdateType.Ask, level, price, tick);
                var row = new DataGridViewRow { Tag = price };
                row.CreateCells(_ladder, "Buy", bid > 0 ? (object)bid : null, price.ToString("F" + digits), ask > 0 ? (object)ask : null, "Sell");
                rows.Add(row);
                // The Buy and Sell cells show which side has working orders at the price.
                var atPrice = orders.Where(o => Math.Abs(o.Price - price) < tick / 2).ToList();
                var group = new PositionGroup
                {
                    BuyOrderCount = atPrice.Count(o => o.OrderDirection == OrderDirection.Buy),
                    SellOrderCount = atPrice.Count(o => o.OrderDirection != OrderDirection.Buy)
                };
                DomCellStyler.ApplyDomStyle(group, _settings, row.Cells[0].Style);
                DomCellStyler.ApplyDomStyle(group, _settings, row.Cells[4].Style);
                if (_last > 0 && Math.Abs(price - _last) < tick / 2)
                {
                    row.Cells[2].Style.BackColor = _settings.HighlightPriceBackColor;
                    row.Cells[2].Style.ForeColor = _settings.HighlightPriceForeColor;
                }
            }
            // One call adds them all (the grid lays out and repaints once, not once a row).
            _ladder.Rows.AddRange(rows.ToArray());
            if (firstPrice.HasValue)
                _ladder.ShowFirst((int)Math.Max(0, Math.Min(rows.Count - 1, top - Math.Round(firstPrice.Value / tick))));
        }

        private void OnLadderCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || _instrument == null || _core.TradingManager == null)
                return;
            var column = _ladder.Columns[e.ColumnIndex].Name;
            if (column != "Buy" && column != "Sell")
                return;
            PlaceLimitOrder(column == "Buy" ? OrderDirection.Buy : OrderDirection.Sell, (double)_ladder.Rows[e.RowIndex].Tag);
        }

        private void OnLadderCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                PriceSelected?.Invoke(this, new EventArgs<string>(((double)_ladder.Rows[e.RowIndex].Tag).ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// A limit order of the order entry quantity at the price, through the trading manager.
        /// </summary>
        internal ITradingOrder PlaceLimitOrder(OrderDirection direction, double price)
        {
            if (_instrument == null || _core.TradingManager == null)
                return null;
            var order = _core.TradingManager.SubmitOrder(new Order4Place
            {
                Instrument = _instrument,
                OrderDirection = direction,
                Quantity = _orderEntry.Quantity,
                Type = OrderType.Limit,
                Price = price,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Day
            }, true);
            RefreshLadder();
            return order;
        }

        /// <summary>
        /// The instrument's working orders on its account.
        /// </summary>
        private List<ITradingOrder> WorkingOrders()
        {
            var account = _instrument == null || _core.TradingManager == null ? null : _core.TradingManager.GetAccount(_instrument);
            return account == null ? new List<ITradingOrder>() : _core.TradingManager.GetOpenedOrders(account, _instrument).ToList();
        }

        /// <summary>
        /// Scrolls the ladder so the row of the price is in view.
        /// </summary>
        internal void ScrollToPrice(double price)
        {
            foreach (DataGridViewRow row in _ladder.Rows)
                if (Math.Abs((double)row.Tag - price) < TickSize / 2)
                {
                    _ladder.ShowFirst(Math.Max(0, row.Index - _ladder.DisplayedRowCount(false) / 2));
                    return;
                }
        }

        private void Unsubscribe()
        {
            if (_instrument == null || _core.RealtimeManager == null)
                return;
            _core.RealtimeManager.UnsubscribeLevel1(_instrument, _level1Subscriber);
            _core.RealtimeManager.UnsubscribeLevel2(_instrument, _level2Subscriber);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Unsubscribe();
                if (_core.TradingManager != null)
                    _core.TradingManager.OrderStateChanged -= OnOrderStateChanged;
            }
            base.Dispose(disposing);
        }
    }
}
