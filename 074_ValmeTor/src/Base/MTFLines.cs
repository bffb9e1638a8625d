/*
 * Exposes twelve indicator properties, three for each named time frame (15, 30 and 60 minutes, and
 * daily). It also has methods that create indicators, find lines touched by a price range, and
 * get, load, store and read historical data. Every property getter and every non-void method
 * returns null, and every void method has an empty body. Neither constructor assigns the private
 * fields, so the anchor, instrument, close series, core and historical bar list keep their
 * defaults.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using System.Collections;
using ValbeZa.API;
using ValmeTor.PreferenceManager;
using System.Runtime.CompilerServices;
using ValmeTor.Base.Indicators;

namespace ValmeTor.Base
{
    public class MTFLines
    {
        private ValmeTorIndicator _indicatorAnchor;
        private IInstrument _instrument;
        private IDataSeries _close;
        private ArrayList _historicalBarsArrayList;
        private ICore _core;

        /// <summary>
        /// Takes the core, instrument, anchor indicator and close series, but keeps none of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MTFLines(ICore core, IInstrument instrument, ValmeTorIndicator indicatorAnchor, IDataSeries close)
        {

        }

        /// <summary>
        /// Takes only the core and stores nothing either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MTFLines(ICore core)
        {

        }

        /// <summary>
        /// Like the other eleven indicator getters, returns null.
        /// </summary>
        public Indicator Ma8_15min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public Indicator Ma20_15min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public BollingerMTF BB_15min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public Indicator Ma8_30min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public Indicator Ma20_30min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public BollingerMTF BB_30min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public Indicator Ma8_60min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public Indicator Ma20_60min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public BollingerMTF BB_60min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        public Indicator M8_Daily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public Indicator M20_Daily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public BollingerMTF BB_Daily
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Takes a time frame but creates no indicator, so the properties stay null after it runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeMTFLinesIndicators(ITimeFrame tf)
        {
         
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Indicator CreateMaIndicator(int timeFrameValue, int period, int index)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        BollingerMTF CreateBollingerIndicator(int timeFrameValue, int period, double stdDev, int i)
        {
            return null;
        }

        /// <summary>
        /// Takes a high/low range, an ATR value, a bar offset, an exact-match flag, a thresholds
        /// list and an anchor indicator. It returns null rather than an empty SortedList, whatever
        /// the input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SortedList GetTouchedMTFLines(double rangeHigh, double rangeLow, double currentAtr, int barsAgo, bool exact, SortedList thresholds, Indicator indicatorAnchor)
        {


            return null;
        }
        /// <summary>
        /// Takes Instrument rather than the IInstrument used elsewhere here; the body does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BuildDailyMTFLines(double currentClose, Instrument instrument, IPreferenceManager preferenceManager)
        {

        }

        /// <summary>
        /// Returns null for any date range, including one whose start falls after its end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayList GetHistoricalData(IInstrument instrument, DateTime startDate, DateTime endDate)
        {
        
			return null;
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		ArrayList LoadHistoricalData(IInstrument instrument, DateTime startDate, DateTime endDate)
        {
			return null;
        }

		/// <summary>
		/// Accepts a name and string values and writes nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void StoreHistoricalData(string name, string[] values)
        {			
		}

		/// <summary>
		/// Returns null for any name, so no stored values come back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		ArrayList ReadHistoricalData(string name)
        {

		    return null;

		}
    }
}
