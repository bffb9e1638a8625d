/*
 * Declares four insider-category indicators that subclass FundamentalIndicatorBase and only
 * override IndicatorName with a fixed key string. Each carries a CategoryLocalized attribute
 * pointing at the shared insider resource, and none carries a DescriptionLocalized attribute.
 */
#region Using directives
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Helper;

#endregion

/// <summary>
/// Insider
/// </summary>
/// 
// Fundamental Indicator for Institutional_Transactions
namespace ValbeZa.Custom.Indicators.Fundamentals.Insider
{
    /// <summary>
    /// Institutional_Transactions
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Insider), typeof(Resources))]
    public class InstitutionalTransactions : FundamentalIndicatorBase
    {
        /// <summary>
        /// "institutionalTransactions" matches the class name apart from its lower-case first
        /// letter, as do all four keys in this file.
        /// </summary>
        private protected override string IndicatorName => "institutionalTransactions";
    }
}

// Fundamental Indicator for Institutional Ownership
namespace ValbeZa.Custom.Indicators.Fundamentals.Insider
{
    /// <summary>
    /// Institutional_Ownership
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Insider), typeof(Resources))]
    public class InstitutionalOwnership : FundamentalIndicatorBase
    {
        /// <summary>
        /// Paired with InstitutionalTransactions; both keys begin with "institutional".
        /// </summary>
        private protected override string IndicatorName => "institutionalOwnership";
    }
}

// Fundamental Indicator for Insider Transactions
namespace ValbeZa.Custom.Indicators.Fundamentals.Insider
{
    /// <summary>
    /// Insider_Transactions
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Insider), typeof(Resources))]
    public class InsiderTransactions : FundamentalIndicatorBase
    {
        /// <summary>
        /// Transactions counterpart to the "insiderOwnership" key below.
        /// </summary>
        private protected override string IndicatorName => "insiderTransactions";
    }
}

// Fundamental Indicator for Insider Ownership
namespace ValbeZa.Custom.Indicators.Fundamentals.Insider
{
    /// <summary>
    /// Insider_Ownership
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Insider), typeof(Resources))]
    public class InsiderOwnership : FundamentalIndicatorBase
    {
        /// <summary>
        /// Last of the four; same key-only override with no added state.
        /// </summary>
        private protected override string IndicatorName => "insiderOwnership";
    }
}
