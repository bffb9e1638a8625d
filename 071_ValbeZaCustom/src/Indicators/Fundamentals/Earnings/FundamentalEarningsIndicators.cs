/*
 * Declares the earnings family of fundamental indicators. EarningsDate is a date-based indicator
 * whose LoadDataAsync asks the shared FundamentalDataLoader instance for values under IndicatorId
 * and keeps only their dates. Two public helpers read the newest EPS growth figures synchronously
 * through the same loader, using the name keys of EpsGrowthPast1Y and EpsGrowthThisY. The
 * remaining classes only supply an IndicatorName key to FundamentalIndicatorBase.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Helper;  

namespace ValbeZa.Custom.Indicators.Fundamentals.Earnings
{
    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public sealed class EarningsDate : FundamentalDateBasedIndicator
    {
        /// <summary>
        /// No default image is supplied for the historical view.
        /// </summary>
        protected override Image DefaultHistoricalImage
        {
             get
             {
                 return null;
             }
        }

        /// <summary>
        /// Trailing EPS growth: the latest EPS growth over the past year.
        /// </summary>
        public double TrailingEPSGrowthGet()
        {
            return LoadLatestValue("IndicatorDescription_EPS_past_1_year_growth");
        }

        /// <summary>
        /// Forward EPS growth: the latest EPS growth expected this year.
        /// </summary>
        public double ForwardEPSGrowthGet()
        {
            return LoadLatestValue("IndicatorDescription_EPS_This_Y_Growth");
        }

        /// <summary>
        /// Blocks the caller with Wait until the loader finishes, asking from DateTime.MinValue
        /// with no financial period and no cancellation, then takes the last element in the
        /// loader's order. An empty result gives 0, which cannot be told apart from a real zero
        /// reading. A failed load surfaces from Wait as an AggregateException.
        /// </summary>
        private double LoadLatestValue(string indicatorId)
        {
            var task = FundamentalDataLoader.Instance.LoadIndicatorValuesAsync(Instrument, null, DateTime.MinValue, indicatorId, false, System.Threading.CancellationToken.None);
            task.Wait();
            var latest = task.Result.LastOrDefault();
            return latest != null ? latest.Value : 0;
        }

        protected override string Label
        {
            get
            {
                return "IndicatorDescription_Earnings_DateIndicatorLabel";
            }
        }

        protected override string LabelFormat
        {
            get
            {
                // The "byLanguageKey: " prefix is part of the returned string, so keep it when
                // changing the format key.
                return "byLanguageKey: IndicatorLabel_Earnings_DateIndicator_Format";
            }
        }

        private protected override string IndicatorName
        {
            get { return "IndicatorName_Earnings_DateIndicator"; }
        }

        /// <summary>
        /// Returns the earnings dates on or after fromDate, as the fundamental data loader gives
        /// them for this indicator.
        /// </summary>
        protected override async Task<IEnumerable<DateTime>> LoadDataAsync(FinancialPeriod? financialPeriod, DateTime fromDate, CancellationToken cancellationToken)
        {
            // Earnings indicator does not support financial periods.
            Debug.Assert(financialPeriod == null);
            // Both asserts run only in debug builds, so in release a non-null period or a future
            // fromDate passes to the loader unchecked.
            Debug.Assert(fromDate <= DateTime.UtcNow);

            // ConfigureAwait(false) lets the continuation run off the caller's context, and the
            // period is forwarded as given even though it is asserted null.
            var fundamentals = await FundamentalDataLoader.Instance.LoadIndicatorValuesAsync(Instrument, financialPeriod, fromDate, IndicatorId, false, cancellationToken).ConfigureAwait(false);
            // The loader already receives fromDate, yet the result is filtered again, so any
            // earlier value is dropped: with fromDate on day 10 and values dated day 8 and day 12,
            // only the day-12 date is returned. The query is lazy, so the filter runs when the
            // caller enumerates it.
            return fundamentals.Where(fundamental => fundamental.Date >= fromDate)
                               .Select(fundamental => fundamental.Date);
        }
    }

    /// <summary>
    /// Unlike the balance-sheet classes, the earnings indicators here carry a category attribute
    /// but no description attribute.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class EpsGrowthQtrOverQtr : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_EPS_(ttm)_Qtr_over_Qtr_Growth"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class EpsGrowthPast5Y : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_EPS_(ttm)_Past_5Y_Growth"; }
        }
    }

    /// <summary>
    /// This key, and the one in EpsGrowthPast1Y, are repeated as literals in the EarningsDate
    /// helpers, so renaming one means renaming the other.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class EpsGrowthThisY : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_EPS_This_Y_Growth"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class PriceEarningsToGrowth : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Price_Earnings_to_Growth"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class PriceEarnings : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Price_Earnings"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Earnings", typeof(Resources))]
    public class EpsGrowthPast1Y : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_EPS_past_1_year_growth"; }
        }
    }
}
