using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValmeTor.Base;
using ValmeTor.Preferences;

namespace ValmeTor.Silver
{
    /// <summary>
    /// The ValmeTor strategy: the trades window starts it on an open trade (through the API manager and the strategy
    /// manager), and it then escorts that trade on the trade's instrument and time frame: its stop escort places the
    /// trade's stop at its initial stop and, bar by bar, moves it as its rule says, only in the trade's favour.
    /// </summary>
    public class ValmeTorStrategy : Strategy
    {
        private string _stopEscort;
        private StopBase _stop;
        private IOrder _stopOrder;
        private double _activeStop;
        private double _initialStop;

        public override bool IsValmeTor => true;

        /// <summary>
        /// The stop escort, by the name the escort lists give it; setting it creates the escort with its inputs unset.
        /// </summary>
        [InputParameter]
        [TypeConverter(typeof(StopEscortConverter))]
        [Description("The stop escort that moves the trade's stop")]
        public string StopEscort
        {
            get { return _stopEscort; }
            set
            {
                _stopEscort = value;
                var type = value == null ? null : Core?.ApiManager.Indicator.FirstOrDefault(t => "Stop_" + t.Namespace + "." + t.Name + ",1" == value);
                _stop = type == null ? null : (StopBase)Activator.CreateInstance(type);
            }
        }

        /// <summary>
        /// The stop escort's inputs.
        /// </summary>
        [XmlIgnore]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("The stop escort's inputs")]
        public StopBase Stop
        {
            get { return _stop; }
        }

        /// <summary>
        /// The trade's position on the strategy's account: the first bar that gives a stop places the stop order there,
        /// a later bar whose stop is in the trade's favour moves it.
        /// </summary>
        protected override void OnCalculate()
        {
            var position = Core?.TradingManager?.GetOpenedPosition(Account, Instrument);
            if (position == null || _stop == null)
                return;
            var direction = position.Type == PositionType.Short ? TradeDirection.Sell : TradeDirection.Buy;
            int quantity = Math.Abs(position.Quantity);
            // The escort, an indicator, runs over the strategy's bars (the Super Trend stop reads its own).
            _stop.MultiBars = MultiBars;
            _stop.Update();
            var setup = new Setup(null, Instrument, TimeFrame, null, null, null) { tradeDirection = direction, OrderSize = quantity, ActiveStop = _activeStop, InitialStop = _initialStop };
            setup.SetEntryPrice(position.EntryPrice);
            var feeder = new StrategyFeeder
            {
                Open = Open, High = High, Low = Low, Close = Close, Bars = Bars, instrument = Instrument, setup = setup, hasOpenPosition = true,
                tickSize = Instrument.TickSize > 0 ? Instrument.TickSize : 0.01,
                barsSinceEntry = Enumerable.Range(0, Bars.Count).Count(i => Bars[i].Time > position.CreatedDateTime),
            };
            double stop = _activeStop == 0 ? _stop.GetInitialStopPrice(null, direction, position.EntryPrice, feeder) : _stop.GetCurrentStopPrice(_activeStop, null, setup, feeder);
            bool inFavour = _activeStop == 0 || (direction == TradeDirection.Buy ? stop > _activeStop : stop < _activeStop);
            if (double.IsNaN(stop) || stop <= 0 || !inFavour)
                return;
            if (_stopOrder == null)
            {
                _stopOrder = SubmitOrder(new StrategyOrderParameters
                {
                    Direction = direction == TradeDirection.Buy ? OrderDirection.Sell : OrderDirection.Buy,
                    Type = OrderType.Stop, Quantity = quantity, StopPrice = stop, SignalName = _stop.GetType().Name, Instrument = Instrument,
                });
                if (_stopOrder == null)
                    return;
            }
            else
                _stopOrder.ReplaceOrder(0, stop, quantity);
            if (_activeStop == 0)
                _initialStop = stop;
            _activeStop = stop;
        }
    }
}
