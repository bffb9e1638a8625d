using System;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Bars;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// Descriptor for Renko bars. Every member ignores its arguments and returns a fixed value, so
    /// all time frames get identical answers.
    /// </summary>
    internal sealed class RenkoBarTypeDescriptor : IBarTypeDescriptor, ICloneable<IBarTypeDescriptor>, System.ICloneable
    {
        #region IBarTypeDescriptor Members
        #region Properties
        public bool IsEmpty(ITimeFrame tf)
        {
            return true;
        }

        public bool IsValid(ITimeFrame tf)
        {
            return true;
        }

        public bool IsIntraday(ITimeFrame tf)
        {
            return false;
        }

        public bool IsEod(ITimeFrame tf)
        {
            return false;
        }

        /// <summary>
        /// Only this check answers true for bar typing, marking the type as not based on time.
        /// IsIntraday and IsEod both answer false.
        /// </summary>
        public bool IsNtb(ITimeFrame tf)
        {
            return true;
        }

        public ITimeFrame RootTimeFrame(ITimeFrame tf)
        {
            return null;
        }

        /// <summary>
        /// Zero seconds, so callers must not divide by this value or treat it as a bar length.
        /// </summary>
        public long GetSeconds(ITimeFrame tf)
        {
            return 0L;
        }
        #endregion

        #region Creation
        public ITimeFrame Create(DatafeedHistoryPeriodicity periodicity, ITimeFrameParameters parameters = null)
        {
            return null;
        }

        /// <summary>
        /// Returns true while leaving tf null. Callers must test tf for null rather than trust the
        /// return value.
        /// </summary>
        public bool TryParse(string text, string formatSpecifier, CultureInfo culture, out ITimeFrame tf)
        {
            tf = null;
            return true;
        }

        /// <summary>
        /// Reports success with the default periodicity whatever the text is.
        /// </summary>
        public bool TryParsePeriodicity(string text, out DatafeedHistoryPeriodicity periodicity)
        {
            periodicity = default(DatafeedHistoryPeriodicity);
            return true;
        }

        public IBarBuilder CreateBarBuilder(IInstrument instrument, ITimeFrame tf)
        {
            return null;
        }

        public IBarBuilder CreateBarBuilder(IBarStore barStore)
        {
            return null;
        }

        public string ToString(ITimeFrame tf, string format, IFormatProvider provider = null)
        {
            return null;
        }

        public ITimeFrame Normalize(ITimeFrame tf)
        {
            return null;
        }

        public DatafeedHistoryRequest ConvertToRegularRequest(DatafeedHistoryRequest request)
        {
            return null;
        }
        #endregion

        #region Date Calculation
        /// <summary>
        /// The time comes back unchanged for any count, including zero or negative counts.
        /// </summary>
        public DateTime AddInterval(DateTime time, ITimeFrame tf, int count, IInstrument instrument)
        {
            return time;
        }

        public DateTime GetLastUpdateDeadline(IInstrument instrument, ITimeFrame tf, DateTime barTime, bool useMarketTime = false)
        {
            return barTime;
        }
        #endregion
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Both clone paths return null rather than a copy.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return null;
        }

        public IBarTypeDescriptor Clone()
        {
            return null;
        }
        #endregion
    }
}
