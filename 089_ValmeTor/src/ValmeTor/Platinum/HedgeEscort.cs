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
    /// The hedge-escort window: the running positions of the trading accounts, and the escorts attached
    /// to each (one stop and one target escort: another of its kind replaces it and its order). An attached target escort places its first target; an attached stop escort places the position's stop at its initial stop and moves it, bar by
    /// bar, as its rule says; it never moves the stop against the position.
    /// </summary>
    public class HedgeEscort : AlroniaBaseUserControl
    {
        private readonly ICore _core;
        private readonly ListView _positions = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly ComboBox _escorts = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly PropertyGrid _inputs = new PropertyGrid { Dock = DockStyle.Right, Width = 260, ToolbarVisible = false };
        private readonly List<EscortedPosition> _escorted = new List<EscortedPosition>();
        private readonly List<KeyValuePair<ITradingPosition, Setup>> _targets = new List<KeyValuePair<ITradingPosition, Setup>>();

        public HedgeEscort(ICore core)
        {
            _core = core;
            Text = TEStringsResourceManager.GetString("Str_HedgeEscort");
            foreach (var column in new[] { "Account", "Instrument", "Position", "Quantity", "Entry", "Stop escort", "Stop" })
                _positions.Columns.Add(column, 110);
            var attach = new Button { Text = "Attach escort", AutoSize = true };
            attach.Click += (s, e) => AttachSelected();
            var refresh = new Button { Text = "Refresh", AutoSize = true };
            refresh.Click += (s, e) => RefreshPositions();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.AddRange(new Control[] { _escorts, attach, refresh });
            Controls.Add(_positions);
            Controls.Add(_inputs);
            Controls.Add(bar);
            Size = new System.Drawing.Size(980, 360);
            _escorts.SelectedIndexChanged += (s, e) => _inputs.SelectedObject = Escort((string)_escorts.SelectedItem);
            _escorts.Items.AddRange(EscortNames().ToArray());
            if (_escorts.Items.Count > 0)
                _escorts.SelectedIndex = 0;
            if (_core.TradingManager != null)
            {
                _core.TradingManager.NewPosition += (s, e) => BeginRefresh();
                _core.TradingManager.PositionClosed += (s, e) =>
                {
                    lock (_escorted)
                    {
                        foreach (var x in _escorted.Where(x => SamePosition(x.Position, e.Position)))
                            CancelExit(x.Setup.GetStopOrder());
                        _escorted.RemoveAll(x => SamePosition(x.Position, e.Position));
                    }
                    lock (_targets)
                    {
                        foreach (var x in _targets.Where(x => SamePosition(x.Key, e.Position)))
                            CancelExit(x.Value.GetTargetOrder1());
                        _targets.RemoveAll(x => SamePosition(x.Key, e.Position));
                    }
                    BeginRefresh();
                };
            }
            RefreshPositions();
        }

        /// <summary>
        /// The stop and target escorts of the escort dlls, by the names the escort manager creates them by.
        /// </summary>
        public IEnumerable<string> EscortNames()
        {
            return _core.ApiManager.Indicator.Where(t => (typeof(IStopBase).IsAssignableFrom(t) && t.Name.StartsWith("Stop_") || typeof(ITargetBase).IsAssignableFrom(t) && t.Name.StartsWith("Target_")) && !t.IsAbstract)
                .Select(t => t.Name.Substring(0, t.Name.IndexOf('_') + 1) + t.Namespace + "." + t.Name + ",1").OrderBy(n => n);
        }

        /// <summary>
        /// Attaches the stop escort to the position: the setup of the position takes the escort's initial stop
        /// over the given bars and places the stop order for the position's quantity. An escort that gives no stop price
        /// on these bars (its inputs unset) places none: null.
        /// </summary>
        public Setup AttachStopEscort(ITradingPosition position, IStopBase stop, IBarStore bars)
        {
            var setup = NewSetup(position);
            setup.SetTradeMode(TradeMode.trading);
            var escorted = new EscortedPosition { Position = position, Stop = (StopBase)stop, Setup = setup, Bars = bars };
            setup.InitialStop = escorted.Stop.GetInitialStopPrice(null, setup.tradeDirection, position.EntryPrice, escorted.Feeder(escorted.Stop));
            if (double.IsNaN(setup.InitialStop) || setup.InitialStop <= 0)
                return null;
            setup.ActiveStop = setup.InitialStop;
            lock (_escorted)
            {
                foreach (var earlier in _escorted.Where(e => SamePosition(e.Position, position)))
                    CancelExit(earlier.Setup.GetStopOrder());
                _escorted.RemoveAll(e => SamePosition(e.Position, position));
            }
            var stopOrder = PlaceExit(position, setup, OrderType.Stop, setup.InitialStop, stop.GetType().Name);
            stopOrder.IsStopLoss = true;
            setup.SetStopOrder(stopOrder);
            PAWrapper.ExternalEscortActive = true;
            lock (_escorted)
                _escorted.Add(escorted);
            return setup;
        }

        /// <summary>
        /// Attaches the target escort to the position: its first target level over the given bars gets a limit
        /// order that closes the position's quantity there. The risk is the one of the stop escort attached to the
        /// position, and the swings are the position's bars'. An escort that gives no target there places none: null.
        /// </summary>
        public Setup AttachTargetEscort(ITradingPosition position, ITargetBase target, IBarStore bars)
        {
            var setup = NewSetup(position);
            lock (_escorted)
                setup.InitialStop = _escorted.LastOrDefault(e => e.Position.Account == position.Account && e.Position.Instrument == position.Instrument)?.Setup.InitialStop ?? 0;
            var escorted = new EscortedPosition { Position = position, Setup = setup, Bars = bars };
            var feeder = new TargetFeeder(null) { strategyFeeder = escorted.Feeder((TargetBase)target), entryPrice = position.EntryPrice, positionSize = setup.OrderSize, tradeDirection = setup.tradeDirection, swingHandler = escorted.Swings() };
            ((TargetBase)target).RetrieveTargets(setup, null, feeder);
            if (double.IsNaN(feeder.targetPrice1) || feeder.targetPrice1 <= 0)
                return null;
            setup.SetTargetPrice1(feeder.targetPrice1);
            lock (_targets)
            {
                foreach (var earlier in _targets.Where(t => SamePosition(t.Key, position)))
                    CancelExit(earlier.Value.GetTargetOrder1());
                _targets.RemoveAll(t => SamePosition(t.Key, position));
                setup.SetTargetOrder1(PlaceExit(position, setup, OrderType.Limit, feeder.targetPrice1, target.GetType().Name));
                _targets.Add(new KeyValuePair<ITradingPosition, Setup>(position, setup));
            }
            return setup;
        }

        private static bool SamePosition(ITradingPosition a, ITradingPosition b)
        {
            return a.Account == b.Account && a.Instrument == b.Instrument;
        }

        /// <summary>
        /// Cancels the exit order of an escort that another escort of its kind replaces on the position, or
        /// whose position has closed.
        /// </summary>
        private void CancelExit(OrderWrapper exit)
        {
            var order = (exit?.Order as StrategyOrder)?.TradingOrder;
            if (order != null && order.State == OrderState.Working)
                _core.TradingManager.CancelOrder(order, false);
        }

        private static Setup NewSetup(ITradingPosition position)
        {
            var setup = new Setup(null, position.Instrument, TimeFrame.Day1, null, null, null)
            {
                tradeDirection = position.Type == PositionType.Short ? TradeDirection.Sell : TradeDirection.Buy,
                OrderSize = Math.Abs(position.Quantity),
            };
            setup.SetEntryPrice(position.EntryPrice);
            return setup;
        }

        /// <summary>
        /// Places the order that closes the position's quantity at the price (a stop's stop, a limit's limit).
        /// </summary>
        private OrderWrapper PlaceExit(ITradingPosition position, Setup setup, OrderType type, double price, string name)
        {
            var exitDirection = setup.tradeDirection == TradeDirection.Buy ? TradeDirection.Sell : TradeDirection.Buy;
            var order = _core.TradingManager.SubmitOrder(new Order4Place
            {
                Account = position.Account,
                Instrument = position.Instrument,
                Type = type,
                OrderDirection = exitDirection == TradeDirection.Sell ? OrderDirection.Sell : OrderDirection.Buy,
                Quantity = setup.OrderSize,
                Price = type == OrderType.Limit ? price : 0,
                StopPrice = type == OrderType.Stop ? price : 0,
                Name = name,
                Mode = OrderMode.Direct,
                Tif = TimeInForce.Gtc,
            }, false);
            var wrapper = new OrderWrapper();
            wrapper.Initialize(null, name, price, setup.OrderSize, type == OrderType.Stop ? OrderState.Stop : OrderState.Limit, exitDirection, type, OrderMode.Direct, position.Instrument);
            wrapper.Order = order == null ? null : new StrategyOrder(() => _core.TradingManager, order);
            return wrapper;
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

            var current = escorted.Stop.GetCurrentStopPrice(setup.ActiveStop, null, setup, escorted.Feeder(escorted.Stop));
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
            var escort = _inputs.SelectedObject as IEscortBase;
            if (position == null || escort == null || _core.HistoryManager == null)
                return;
            _inputs.SelectedObject = escort.CloneEscort() ?? Escort((string)_escorts.SelectedItem);
            _core.HistoryManager.GetHistoryAsync(new DatafeedHistoryRequest(position.Instrument, TimeFrame.Day1, 300)).ContinueWith(t =>
            {
                if (t.Status != TaskStatus.RanToCompletion || t.Result == null || t.Result.Count == 0)
                {
                    BeginInvoke((Action)(() => MessageBox.Show(this, "No history for " + position.Instrument.Symbol, Text)));
                    return;
                }
                BeginInvoke((Action)(() =>
                {
                    if (escort is ITargetBase)
                    {
                        if (AttachTargetEscort(position, (ITargetBase)escort, t.Result) == null)
                            MessageBox.Show(this, escort.GetType().Name + " gives no target on these bars: set its inputs", Text);
                        return;
                    }
                    var setup = AttachStopEscort(position, (IStopBase)escort, t.Result);
                    if (setup == null)
                    {
                        MessageBox.Show(this, escort.GetType().Name + " gives no stop on these bars: set its inputs", Text);
                        return;
                    }
                    _core.RealtimeManager?.SubscribeLevel1(position.Instrument, quote =>
                    {
                        if (quote.LastPrice > 0)
                            BeginInvoke((Action)(() => OnBar(setup, new Bar(quote.Timestamp, quote.LastPrice, quote.LastPrice, quote.LastPrice, quote.LastPrice, 0))));
                    });
                    RefreshPositions();
                }));
            });
        }

        /// <summary>
        /// The escort of the given name, created by the escort manager.
        /// </summary>
        private IEscortBase Escort(string name)
        {
            return name == null ? null : new EscortManager(_core).GetEscortObject(null, name.Substring(0, name.IndexOf('_') + 1), name);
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
            /// The swing highs and lows of the position's bars, at the fast pivot sensibility (CascadedPivots').
            /// </summary>
            public SwingHandler Swings()
            {
                var swings = new SwingHandler { MultiBars = NewMultiBars(), Strength = 5 };
                swings.Update();
                return swings;
            }

            private MultiBars NewMultiBars()
            {
                var multiBars = new MultiBars(null, (IApiDataCombine)null);
                multiBars.AddBars(new Bars(Bars));
                return multiBars;
            }

            /// <summary>
            /// The strategy feeder of the position's bars, as the escorts read them; the escort, an indicator,
            /// is calculated over them too (the Super Trend stop reads its own bars).
            /// </summary>
            public StrategyFeeder Feeder(EscortBase escort)
            {
                var multiBars = NewMultiBars();
                var lead = new EmptyIndicator { MultiBars = multiBars };
                lead.Update();
                escort.MultiBars = multiBars;
                escort.Update();
                return new StrategyFeeder
                {
                    Open = lead.Open, High = lead.High, Low = lead.Low, Close = lead.Close, Bars = lead.Bars, instrument = Position.Instrument,
                    tickSize = Position.Instrument.TickSize > 0 ? Position.Instrument.TickSize : 0.01, hasOpenPosition = true, setup = Setup,
                    barsSinceEntry = Enumerable.Range(0, Bars.Count).Count(i => Bars[i].Timestamp.Date > Position.CreatedDateTime.Date),
                };
            }
        }
    }
}
