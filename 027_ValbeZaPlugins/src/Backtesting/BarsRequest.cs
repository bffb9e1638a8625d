/*
 * Immutable holder for one historical bars request. The constructor sets the instrument, time
 * frame, date range and initial bar count once, and getters only read them back. Nothing is
 * validated or copied, so callers receive exactly the references and count that were passed in.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Plugins.Backtesting
{
    /// <summary>
    /// Backtesting requires historical bars to be requested before backtesting start. We use BarsRequest to prepare loader for such requests.
    /// </summary>
    public class BarsRequest
    {
        private readonly IInstrument instrument;
        private readonly ITimeFrame timeFrame;
        private readonly IDateTimeRange range;
        private readonly int initalBarsCount;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BarsRequest(IInstrument instrument, ITimeFrame timeFrame, IDateTimeRange range, int initalBarsCount)
        {
            this.instrument = instrument;
            this.timeFrame = timeFrame;
            this.range = range;

            // No range check is made on the count, so zero or negative values are stored as given.
            this.initalBarsCount = initalBarsCount;
        }

        public IInstrument Instrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return instrument; }
        }

        public ITimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return timeFrame; }
        }

        public IDateTimeRange Range
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return range; }
        }

        public int InitalBarsCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return initalBarsCount; }
        }
    }
}
