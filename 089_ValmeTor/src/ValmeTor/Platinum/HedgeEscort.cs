using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.Base.StringsResourceManager;
using ValmeTor.PreferenceManager;

namespace ValmeTor.Platinum
{
    /// <summary>
    /// The hedge-escort window: the running positions of the trading accounts, and the stop escort attached
    /// to each. An attached stop escort places the position's stop at its initial stop and moves it, bar by
    /// bar, as its rule says; it never moves the stop against the position.
    /// </summary>
    public class HedgeEscort : AlroniaBaseUserControl
    {
        private readonly ICore _core;
        private readonly ListView _positions = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly ComboBox _stopEscorts = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 260 };
        private readonly List<EscortedPosition> _escorted = new List<EscortedPosition>();

        public HedgeEscort(ICore core)
        {
            _core = core;
            Text = TEStringsResourceManager.GetString("Str_HedgeEscort");
            foreach (var column in new[] { "Account", "Instrument", "Position", "Quantity", "Entry", "Stop escort", "Stop" })
                _positions.Columns.Add(column, 110);
            var attach = new Button { Text = "Attach stop escort", AutoSize = true };
            attach.Click += (s, e) => AttachSelected();
            var refresh = new Button { Text = "Refresh", AutoSize = true };
            refresh.Click += (s, e) => RefreshPositions();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { _stopEscorts, attach, refresh });
            Controls.Add(_positions);
            Controls.Add(bar);
            _stopEscorts.Items.AddRange(StopEscortNames().ToArray());
            if (_stopEscorts.Items.Count > 0)
                _stopEscorts.SelectedIndex = 0;
            if (_core.TradingManager != null)
            {
                _core.TradingManager.NewPosition += (s, e) => BeginRefresh();
                _core.TradingManager.PositionClosed += (s, e) => BeginRefresh();
            }
            RefreshPositions();
        }

        /// <summary>
        /// The stop escorts of the escort dlls, by the names the escort manager creates them by.
        /// </summary>
        public IEnumerable<string> StopEscortNames()
        {
            return _core.ApiManager.Indicator.Where(t => typeof(IStopBase).IsAssignableFrom(t) && t.Name.StartsWith("Stop_") && !t.IsAbstract)
                .Select(t => "Stop_" + t.Namespace + "." + t.Name + ",1").OrderBy(n => n);
        }

        /// <summary>
        /// Attaches the stop escort to the position: the setup of the position takes the escort's initial stop
        /// over the given bars and places the stop order for the position's quantity.
        /// </summary>
        public Setup AttachStopEscort(ITradingPosition position, IStopBase stop, IBarStore bars)
        {
            var setup = new Setup(null, position.Instrument, TimeFrame.Day1, null, null, null)
            {
                tradeDirection = position.Type == PositionType.Short ? TradeDirection.Sell : TradeDirection.Buy,
                OrderSize = Math.Abs(position.Quantity),
            };
            setup.SetEntryPrice(position.EntryPrice);
            setup.SetTradeMode(TradeMode.trading);
            var escorted = new EscortedPosition { Position = position, Stop = (StopBase)stop, Setup = setup, Bars = bars };
            setup.InitialStop = escorted.Stop.GetInitialStopPrice(null, setup.tradeDirection, position.EntryPrice, escorted.Feeder());
            setup.ActiveStop = setup.InitialStop;

            var order = _core.TradingManager.SubmitOrder(new Order4Place
            {
                Account = position.Account,
                Instrument = position.Instrument,
                Type = OrderType.Stop,
                OrderDirection = setup.tradeDirection == TradeDirection.Buy ? OrderDirection.Sell : OrderDirection.Buy,
                Quantity = setup.OrderSize,
                StopPrice = setup.InitialStop,
                Name = stop.GetType().Name,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Gtc,
            }, false);
            var stopOrder = new OrderWrapper { IsStopLoss = true };
            stopOrder.Initialize(null, stop.GetType().Name, setup.InitialStop, setup.OrderSize, OrderState.Stop,
                setup.tradeDirection == TradeDirection.Buy ? TradeDirection.Sell : TradeDirection.Buy, OrderType.Stop, OrderMode.Direct, position.Instrument);
            stopOrder.Order = order == null ? null : new StrategyOrder(() => _core.TradingManager, order);
            setup.SetStopOrder(stopOrder);
            PAWrapper.ExternalEscortActive = true;
            lock (_escorted)
                _escorted.Add(escorted);
            return setup;
        }

        /// <summary>
        /// A bar of the escorted position's instrument: a bar of a later day is added, one of the last day
        /// updates it; then the stop escort gives the current stop, and a stop in the position's favour moves
        /// the stop order there.
        /// </summary>
        public void OnBar(Setup setup, Bar bar)
        {
            EscortedPosition escorted;
            lock (_escorted)
                escorted = _escorted.FirstOrDefault(e => e.Setup == setup);
            if (escorted == null)
                return;
            var last = escorted.Bars.Count > 0 ? escorted.Bars[escorted.Bars.Count - 1] : null;
            if (last != null && last.Timestamp.Date == bar.Timestamp.Date)
            {
                last.High = Math.Max(last.High, bar.High);
                last.Low = Math.Min(last.Low, bar.Low);
                last.Close = bar.Close;
            }
            else
                escorted.Bars.Add(bar);

            var current = escorted.Stop.GetCurrentStopPrice(setup.ActiveStop, null, setup, escorted.Feeder());
            bool inFavour = setup.tradeDirection == TradeDirection.Buy ? current > setup.ActiveStop : current < setup.ActiveStop;
            if (double.IsNaN(current) || current <= 0 || !inFavour)
                return;
            setup.ActiveStop = current;
            setup.GetStopOrder().ReplaceOrder(current, setup.OrderSize);
            BeginRefresh();
        }

        private void AttachSelected()
        {
            var position = _positions.SelectedItems.Count > 0 ? _positions.SelectedItems[0].Tag as ITradingPosition : null;
            var name = _stopEscorts.SelectedItem as string;
            if (position == null || name == null || _core.HistoryManager == null)
                return;
            var stop = new EscortManager(_core).GetEscortObject(null, "Stop_", name) as IStopBase;
            _core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(position.Instrument, TimeFrame.Day1, 300)).ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion || t.Result == null || t.Result.Count == 0)
                {
                    BeginInvoke((Action)(() => MessageBox.Show(this, "No history for " + position.Instrument.Symbol, Text)));
                    return;
                }
                BeginInvoke((Action)(() =>
                {
                    var setup = AttachStopEscort(position, stop, t.Result);
                    _core.RealtimeManager?.SubscribeLevel1(position.Instrument, quote =>
                    {
                        if (quote.LastPrice > 0)
                            BeginInvoke((Action)(() => OnBar(setup, new Bar(quote.Timestamp, quote.LastPrice, quote.LastPrice, quote.LastPrice, quote.LastPrice, 0))));
                    });
                    RefreshPositions();
                }));
            });
        }

        private void BeginRefresh()
        {
            if (IsHandleCreated)
                BeginInvoke((Action)RefreshPositions);
        }

        /// <summary>
        /// Lists the running positions with the stop escort attached to each and its stop.
        /// </summary>
        public void RefreshPositions()
        {
            _positions.Items.Clear();
            foreach (var position in _core.TradingManager?.GetOpenedPositions() ?? Enumerable.Empty<ITradingPosition>())
            {
                EscortedPosition escorted;
                lock (_escorted)
                    escorted = _escorted.LastOrDefault(e => e.Position.Account == position.Account && e.Position.Instrument == position.Instrument);
                _positions.Items.Add(new ListViewItem(new[]
                {
                    position.Account?.ToString(), position.Instrument?.Symbol, position.Type.ToString(), position.Quantity.ToString(),
                    position.EntryPrice.ToString("0.####"), escorted?.Stop.GetType().Name ?? "", escorted != null ? escorted.Setup.ActiveStop.ToString("0.####") : "",
                }) { Tag = position });
            }
        }

        private sealed class EscortedPosition
        {
            public ITradingPosition Position;
            public StopBase Stop;
            public Setup Setup;
            public IBarStore Bars;

            /// <summary>
            /// The strategy feeder of the position's bars, as the stop escorts read them.
            /// </summary>
            public StrategyFeeder Feeder()
            {
                var multiBars = new MultiBars(null, (IApiDataCombine)null);
                multiBars.AddBars(new Bars(Bars));
                var lead = new EmptyIndicator { MultiBars = multiBars };
                lead.Update();
                return new StrategyFeeder
                {
                    Open = lead.Open, High = lead.High, Low = lead.Low, Close = lead.Close, instrument = Position.Instrument,
                    tickSize = Position.Instrument.TickSize > 0 ? Position.Instrument.TickSize : 0.01, hasOpenPosition = true, setup = Setup,
                };
            }
        }
    }
}
