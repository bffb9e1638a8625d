/*
 * Carries one bar's market and trade state into the stop and target logic, as public fields that
 * the caller fills in. The constructor sets nothing, so every field starts as null, 0 or false.
 * StopBase reads Close[0], tickSize, barsSinceEntry and escortATRDistanceValue to decide when
 * trailing may start, and it reads Bars, isMarketOpen and the bid and ask to pad pivot stops. The
 * two preference methods count the stop entries stored for analyzerSession.
 */
#region Using Directives
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValmeTor.Base;

#endregion

namespace ValmeTor.Base {
    public class StrategyFeeder {
        
        public object parent;
        public IDataSeries Open;
        public IDataSeries Close;
        public IDataSeries High;
        public IDataSeries Low;
        public ITimeSeries Time;
        public IBars Bars;
        /// <summary>
        /// One tick in price units; pivot stops add or subtract one of these, and the Ticks wait
        /// measures in them.
        /// </summary>
        public double tickSize;
        public int processingBarIndex;
        public IInstrument instrument;
        public SwingHandler swingHandlerSlow;
        public SwingHandler swingHandlerMedium;
        public SwingHandler swingHandlerFast;
        public double actualPrice;
        public double currentHigh;
        public double currentLow;
        public double currentBid;
        public double currentAsk;
        public double currentHighBid;
        public double currentLowAsk;
        /// <summary>
        /// When false, a short pivot stop is padded by the bid/ask spread instead of one tick.
        /// </summary>
        public bool isMarketOpen;
        public bool resetHighLow;
        public MTFLines mtfLines;
        public double escortATRDistanceValue;
        public bool hasOpenPosition;
        public bool isMarketPressureLong;
        public bool isMarketPressureShort;
        public int barsSinceEntry;
        public double myActualPerformance;
        public IPreferenceManager preferenceManager;
        public Setup setup;
        public ChartFormationHandler cfh;
        public ClimacticDistance myClimacticDistance;
        public DayLines myDayLines;
        public BBBreakOutSpeed myBreakOutSpeed;
        /// <summary>
        /// Key passed to GetInitialStops and GetTrailStops, so the counts below depend on it.
        /// </summary>
        public string analyzerSession;
        public bool CalculateOnBarClose;
        public TEAccount Account;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StrategyFeeder() {
		}
        /// <summary>
        /// The preference sets for the initial stop and for the current stop: the count of the
        /// session's initial stops and of its trail stops.
        /// </summary>
        public void GetPreferenceSets1(IPreferenceManager preferenceManager, TradeDirection tradeDirection, double entryPrice, out int count)
        {
            // A null preference manager yields 0 instead of throwing; otherwise the sequence is
            // enumerated, so three stored initial stops give 3.
            count = preferenceManager == null ? 0 : System.Linq.Enumerable.Count(preferenceManager.GetInitialStops(analyzerSession));
        }
        public void GetPreferenceSets3(IPreferenceManager preferenceManager, double currentStopPrice, Setup setup, out int count)
        {
            count = preferenceManager == null ? 0 : System.Linq.Enumerable.Count(preferenceManager.GetTrailStops(analyzerSession));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid()
        {
            return true;
        }
    }
}
