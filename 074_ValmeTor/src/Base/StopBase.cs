#region Using Directives
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;

using System.Linq;
using ValmeTor.Base.Indicators;

using ValbeZa.Helper;

#endregion

namespace ValmeTor.Base
{
    /// <summary>
    /// Base class for all stop strategies.
    /// </summary>
    public class StopBase : EscortBase, IStopBase
    {
		#region Variables
		bool _useTurtleTradingOn;
		protected bool setupDone = false;
		protected int _defaultTicks = 10;
		/// <summary>
		/// The initial, soft and hard tick fields each default to 10, the same value as
		/// _defaultTicks.
		/// </summary>
		private int _initialStopTicks = 10;
		private int _softStopTicks = 10;
		private int _hardStopTicks = 10;
		private double _waitBeforeFirstTrail = 0;

		/// <summary>
		/// NONE is the starting wait type, and WaitType returns this field.
		/// </summary>
		private WaitType _waitType = WaitType.NONE;
		private int _movingTargetTicks = 50;

        protected bool _calculateOnPriceChange = false;
        private bool _overridePreviousStop = true;
        public TimeFrame _timeFrame;
        protected bool _isFixStop = false;
        private bool _isSoftStop;
        private int _stopDeviationTicks;
        #endregion

        #region Methods

        #region ValbeZa methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
           
        }
        /// <summary>
        /// Outside initialization function
        /// </summary>
        /// <param name="stratFeeder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetUp(StrategyFeeder stratFeeder)
		{
		}

		/// <summary>
		/// Main calculation method for indicator
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnCalculate()
		{
           
        }
        /// <summary>
        /// Main StopStrategy name for internal use
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTechStrategyName()
        {
            // This returns null for every stop, so callers must handle a null name.
            return null;
            
        }
        /// <summary>
        /// Set the IsStoftStop special property of a stop.
        /// </summary>
        /// <param name="isSoft"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetIsStoftStop(bool isSoft)
        {
            _isSoftStop = isSoft;
        }
        /// <summary>
        /// Get the special IsStoftStop property of a stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSoftStop()
        {
            return _isSoftStop;
        }
      
		#endregion


 

		/// <summary>
		/// Checks if the stop is now an initial stop or not.
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsInitialStop()
		{
			// Every stop reports that it is not an initial stop, unless a subclass overrides this.
			return false;
		}
        /// <summary>
        /// Specific stops don't have a tick distance, but use another distance.
        /// </summary>
        /// <returns></returns>
        protected virtual bool UseStopTickSizeDistance{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get{
                // This defaults to true, so stops measure their distance in ticks unless a
                // subclass opts out.
                return true;
            }
        } 

        /// <summary>
        /// initialize all parameters, when the strategy is created
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool InitializeParameters(object parent, IPreferenceManager preferenceManager, string analyzerSession)
        {
            
            return true;
        }
        /// <summary>
        /// This function will return the initial stop price
        /// </summary>
        /// <param name="preferenceManager"></param>
        /// <param name="tradeDirection"></param>
        /// <param name="entryPrice"></param>
        /// <param name="strategyFeeder"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetInitialStopPrice(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
        {
            return GetInitialStrategyStopPrice(preferenceManager, tradeDirection, entryPrice, strategyFeeder);
        }

        /// <summary>
        /// outside function: get default initial stop price
        /// </summary>
        /// <param name="barsBack"></param>
        /// <param name="tradeDirection"></param>
        /// <param name="strategyFeeder"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double GetDefaultInitialStop(int barsBack, TradeDirection tradeDirection, StrategyFeeder strategyFeeder)
        {
            return 0.0;

		}

		/// <summary>
		/// little template function which could be overridden
		/// </summary>
		/// <param name="preferencemanger"></param>
		/// <param name="entryPrice"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetInitialStrategyStopPrice(IPreferenceManager preferencemanger, TradeDirection tradeDirection, double entryPrice, StrategyFeeder strategyFeeder)
		{
            return 0.0;
		}

		/// <summary>
		/// Returns the current preferences
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IPreferenceManager GetPreferenceManager()
		{
            // This returns null, so callers must not dereference the result without a check.
            return null;
		}

       
		/// <summary>
		/// For internal usage only:
		/// function to get strategy-specific stopPrice
		/// </summary>
		/// <param name="currentStopPrice"></param>
		/// <param name="preferenceManager"></param>
		/// <param name="setup"></param>
		/// <param name="strategyFeeder"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual double GetCurrentStrategyStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder)
		{
			return 0.0;
		}

		/// <summary>
		/// This function will return the current stop price
		/// </summary>
		/// <param name="currentStopPrice"></param>
		/// <param name="preferenceManager"></param>
		/// <param name="setup"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetCurrentStopPrice(double currentStopPrice, IPreferenceManager preferenceManager, Setup setup, StrategyFeeder strategyFeeder)
		{
            // Until the wait after the entry is over, the stop stays where it is.
            if (!IsWaitOver(setup, strategyFeeder))
                return currentStopPrice;
            return GetCurrentStrategyStopPrice(currentStopPrice, preferenceManager, setup, strategyFeeder);
		}

		/// <summary>
		/// The wait before the first trail is over: WaitBeforeFirstTrail bars since the entry (Candles), or the last close
		/// that many ticks, initial risks or ATR distances beyond the entry in the trade's favour; no wait with NONE or 0.
		/// </summary>
		private bool IsWaitOver(Setup setup, StrategyFeeder strategyFeeder)
		{
            if (_waitType == WaitType.NONE || _waitBeforeFirstTrail <= 0)
                return true;
            if (_waitType == WaitType.Candles)
                return strategyFeeder.barsSinceEntry >= _waitBeforeFirstTrail;
            double entry = setup.GetEntryPrice();
            double move = (setup.tradeDirection == TradeDirection.Sell ? -1 : 1) * (strategyFeeder.Close[0] - entry);
            double unit = _waitType == WaitType.Ticks ? strategyFeeder.tickSize : _waitType == WaitType.Risks ? Math.Abs(entry - setup.InitialStop) : strategyFeeder.escortATRDistanceValue;
            return move >= _waitBeforeFirstTrail * unit;
		}
        /// <summary>
        /// Get a stop from a SwingHandler Long.
        /// </summary>
        /// <param name="strategyFeeder"></param>
        /// <param name="basePrice"></param>
        /// <param name="swingHandler"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double GetLongPivotStop(StrategyFeeder strategyFeeder, double basePrice, SwingHandler swingHandler, out int index)
        {
            #region Long Pivot Stops
            // Do we want the next bar's low or the pivot low as the stop. 
            index = swingHandler.getNearestInPendingSwingLow(basePrice, true);
            // This stays 0 when no swing low is found. Callers must treat 0 as "no pivot stop",
            // not as a price.
            double longPivotStop = 0;
            if (index != -1)
            {
                // The stop sits one tick below the nearest pending swing low, so a retest of that
                // exact low does not trigger it. Example: a swing low of 100.00 with a tick size
                // of 0.25 gives a stop of 99.75.
                longPivotStop = swingHandler.swingsLow[index].Value;
                // The offset is always one tick, whatever the market state. The short side uses
                // the spread when the market is closed, but this side does not.
                longPivotStop -= (1 * strategyFeeder.tickSize);
            }
            else
            {
                // This test is always true in this branch. Index is -1 here, because the branch
                // above handles every other value.
                if (index == -1)
                {
                    // With no swing low, the out index points at the last bar, so callers always
                    // get a usable bar index, never -1.
                    index = strategyFeeder.Bars.Count - 1;
                }
            }

          
            // This returns 0 when no swing was found; the out index then holds Bars.Count - 1.
            return longPivotStop;
            #endregion
        }
        /// <summary>
        /// Get a stop from a SwingHandler.
        /// </summary>
        /// <param name="strategyFeeder"></param>
        /// <param name="basePrice"></param>
        /// <param name="swingHandler"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double GetShortPivotStop(StrategyFeeder strategyFeeder, double basePrice, SwingHandler swingHandler, out int index)
        {
            #region Short Pivot Stops
            // Do we want the next bar's high or the pivot high as the stop. 
            double shortPivotStop = 0.0;
            // The second argument is passed as true here, the same as on the long side, so both
            // directions search pending swings alike.
            index = swingHandler.getNearestInPendingSwingHigh(basePrice, true);
            if (index != -1)
            {
                    // The stop starts at the swing high and is pushed above it, so a retest of the
                    // exact high does not trigger it.
                    shortPivotStop = swingHandler.swingsHigh[index].Value;
                    if (!strategyFeeder.isMarketOpen)
                    {
                        // While the market is closed, the padding is the absolute bid/ask spread.
                        // Example: bid 99.50 and ask 100.25 add 0.75. Math.Abs keeps a crossed
                        // quote from pulling the stop below the swing high.
                        shortPivotStop += Math.Abs(strategyFeeder.currentAsk - strategyFeeder.currentBid);
                    }
                    else
                    {
                        // While the market is open, the padding is a single tick, mirroring the
                        // long pivot stop.
                        shortPivotStop += 1 * strategyFeeder.tickSize;
                    }
                
            }
            else
            {
                // This test is always true in this branch, because only index -1 reaches it.
                if (index == -1)
                {
                    index = strategyFeeder.Bars.Count - 1;
                }
            }

        
            // This returns 0.0 when no swing high was found; the out index is then the last bar
            // index.
            return shortPivotStop;
            #endregion
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double GetMAStopPrice(StopStart stopStart, int maPeriod, Setup setup, TradeWrapper trade, DoubleSeries stopMASeries, StrategyFeeder strategyFeeder)
        {
            return 0.0;
        }


        #region Private methods
        #region Stop Strategy
        /// <summary>
        /// Stop strategy implementation
        /// </summary>
        /// <param name="currentBar"></param>
        /// <param name="stopMASeries"></param>
        /// <param name="currentStopPrice"></param>
        /// <param name="trade"></param>
        /// <param name="strategyFeeder"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double MESetStop(int currentBar, DoubleSeries stopMASeries, double currentStopPrice, TradeWrapper trade, StrategyFeeder strategyFeeder)
        {
            return 0.0;
        }
        #endregion
        #endregion
        /// <summary>
        /// reset all stops and its properties
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
        }

        /// <summary>
        /// check stop price with setup to prevent a stop further away than the initial stop
        /// </summary>
        /// <param name="setup"></param>
        /// <param name="stopPrice"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double CheckWithSetup(Setup setup, double stopPrice)
        {
            // This returns 0.0 whatever stopPrice is passed, so the setup check never yields the
            // given price.
            return 0.0;
        }

        #endregion

        #region Properties
        /// <summary>
        /// This is the actual starting stop price
        /// </summary>
        public int InitialStopTicks
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _initialStopTicks;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_initialStopTicks = value;
			}
        }

        /// <summary>
        /// This is the stop price, when the strategy is just before filling a position
        /// </summary>
        public int SoftStopTicks
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _softStopTicks;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_softStopTicks = value;
			}
        }

        /// <summary>
        /// This is the stop price, when the strategy has filled its position
        /// </summary>
        public int HardStopTicks
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _hardStopTicks;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_hardStopTicks = value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return GetType().Name;
        }

        #endregion
        /// <summary>
        /// Timeframe in which the stop is calculated
        /// </summary>
        public ITimeFrame TimeFrameEx {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _timeFrame;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_timeFrame = value as TimeFrame;
			}
        }
        /// <summary>
        /// Wait after entry before the stop starts working
        /// </summary>
        [Category("Base"), Description("Wait after filling the entry, before the stop starts working"), Browsable(true)]
        public double WaitBeforeFirstTrail {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _waitBeforeFirstTrail;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_waitBeforeFirstTrail = value;
			}
        }

		/// <summary>
		/// Wait after entry before the stop starts working
		/// </summary>
		[Description("Wait-Type after filling the entry, before the stop starts working"), Browsable(true)]
		[Category("Base")]
		public WaitType WaitType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _waitType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_waitType = value;
			}
		}
     
        /// <summary>
        /// StopStrategySpecific deviation of the calculated Value, only works for Toplevelstops
        /// </summary>
        [Description("StopSpecific deviation of the calculated Value"), Category("Base"), Browsable(true)]
        public int StopDeviationTicks {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _stopDeviationTicks;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_stopDeviationTicks = value;
			}
        }
        /// <summary>
        /// Identifies if the Stop is a fixed and has a value. This is needed for precheck, e.g. AvgRange Filter. If no fixed stop is choosed the risk of the stop will be checked during the test.
        /// </summary>
        public virtual bool IsFixStop {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _isFixStop;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_isFixStop = value;
			}
        }
        public virtual bool CalculateOnPriceChange
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _calculateOnPriceChange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_calculateOnPriceChange = value;
			}
        }
        public bool OverridePreviousStop {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
            {
				return _overridePreviousStop;
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_overridePreviousStop = value;
			}
        }
    }
}
