/*
 * Provides the abstract base, derived from Indicator, for the indicators in this namespace. It
 * marks each subclass through IsValmeTor and offers methods named after each indicator, one
 * overload with an explicit input series and one without. It also holds two reference-market-bar
 * utilities. Every indicator method shown returns null, and GetReferenceMarketBar returns
 * default(MTFBar).
 */
using System.ComponentModel;
using ValbeZa.Custom;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValmeTor.Base.Indicators
{
    public abstract class ValmeTorIndicator : Indicator
    {
        #region Coloring

        /// <summary>
        /// Overrides the base flag to true and hides it from the property grid, so every subclass
        /// reports true.
        /// </summary>
        [Browsable(false)]
        public override bool IsValmeTor => true;

        #endregion
        #region Indicator Methods

        /// <summary>
        /// Returns null, as do all the indicator methods below, so a caller must check the result
        /// before using it.
        /// </summary>
        public TradingTimesBackground TradingTimesBackground() 
        {
            return null;
        } 


        public TradingTimesBackground TradingTimesBackground(IDataSeries input) 
        {
            return null;
        }

        public BollingerMTF BollingerMTF(int mTFMinutes, int period, double numStdDev) 
        {
            return null;
        }


        public BollingerMTF BollingerMTF(IDataSeries input, int mTFMinutes, int period, double numStdDev) 
        {
            return null;
        }

        public TodaysPerformance TodaysPerformance() 
        {
            return null;
        } 


        public TodaysPerformance TodaysPerformance(IDataSeries input) 
        {
            return null;
        }

        public SmaMTF SmaMTF(int mTFMinutes, int period, string seriesType) 
        {
            return null;
        }


        public SmaMTF SmaMTF(IDataSeries input, int mTFMinutes, int period, string seriesType) 
        {
            return null;
        }

        public EmaMTF EmaMTF(int mTFMinutes, int period, string seriesType) 
        {
            return null;
        }


        public EmaMTF EmaMTF(IDataSeries input, int mTFMinutes, int period, string seriesType) 
        {
            return null;
        }
        #endregion

        #region Utility

        /// <summary>
        /// Returns default(MTFBar) whether or not InitializeReferenceMarketBar was called before.
        /// </summary>
        public MTFBar GetReferenceMarketBar()
        {
            return default(MTFBar);
        }

        /// <summary>
        /// The body is empty, so the instrument, preference manager and four prices are not kept
        /// for a later GetReferenceMarketBar call.
        /// </summary>
        public void InitializeReferenceMarketBar(IInstrument instrument, IPreferenceManager preferenceManager, double open, double high, double low, double close)
        {
        }
        #endregion
    }
}
