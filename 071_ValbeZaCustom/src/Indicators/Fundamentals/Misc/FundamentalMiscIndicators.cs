/*
 * Declares the miscellaneous fundamental indicators: a dividend date-based indicator and three
 * FundamentalIndicatorBase subclasses that supply only name keys. DividendsDate follows
 * EarningsDate in its labels and asserts, but its data load never queries the loader.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;

namespace ValbeZa.Custom.Indicators.Fundamentals.Misc
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    using ValbeZa.API;
    using ValbeZa.Custom;
    using ValbeZa.Helper; 

    [CategoryLocalized("Str_FundamentalIndicator_Category_Misc", typeof(Resources))]
    public sealed class DividendsDate : FundamentalDateBasedIndicator
    {
        protected override Image DefaultHistoricalImage
        {
            get
            {
                return null;
            }
        }

        protected override string Label
        {
            get
            {
                return "IndicatorDescription_Dividends_DateIndicatorLabel";
            }
        }

        protected override string LabelFormat
        {
            get
            {
                // As with the earnings format, the "byLanguageKey: " prefix is part of the string
                // itself.
                return "byLanguageKey: IndicatorLabel_Dividends_DateIndicator_Format";
            }
        }

        /// <summary>
        /// Completes at once with null rather than an empty sequence, so any code that enumerates
        /// the result must handle null. The cancellation token is not consulted.
        /// </summary>
        protected override async Task<IEnumerable<DateTime>> LoadDataAsync(FinancialPeriod? financialPeriod, DateTime fromDate, CancellationToken cancellationToken)
        {
            Debug.Assert(financialPeriod == null);
            Debug.Assert(fromDate <= DateTime.UtcNow);

            return await Task.FromResult<IEnumerable<DateTime>>(null);
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Misc", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Dividend_Yield", typeof(Resources))]
    public class DividendYield : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Dividend_Yield"; }
        }
    }

    /// <summary>
    /// FloatShort has no description attribute, unlike DividendYield and MarketCapital beside it.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Misc", typeof(Resources))]
    public class FloatShort : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Float_Short"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Misc", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Market_Capital", typeof(Resources))]
    public class MarketCapital : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Market_Capital"; }
        }
    }
}
