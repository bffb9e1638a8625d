/*
 * Declares the balance-sheet family of fundamental indicators, each a class that adds no logic of
 * its own to FundamentalIndicatorBase. Every class has the same category attribute, which groups
 * it under the balance-sheet category through the Resources lookup. Each also has a description
 * attribute keyed to its own resource string. The only member each class supplies is the
 * IndicatorName override, a fixed string key handed to the base class, so all loading and display
 * behaviour comes from the base. Adding an indicator means copying one class and changing its two
 * resource keys and its name string.
 */
namespace ValbeZa.Custom.Indicators.Fundamentals.BalanceSheet
{
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;

    using ValbeZa.API;
    using ValbeZa.Custom;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Attributes;
    using ValbeZa.Helper;

    /// <summary>
    /// The category and description keys are resource names looked up at run time against the
    /// Resources type given beside them, so the compiler does not catch a misspelled key.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Goodwill_and_Intangible_Assets", typeof(Resources))]
    public class GoodwillAndIntangibleAssets : FundamentalIndicatorBase
    {
        /// <summary>
        /// The returned key is the description key with its "Str_" prefix removed. That holds for
        /// every class in this namespace except CashAndEquivalents, which makes a mismatch easy to
        /// spot when editing.
        /// </summary>
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Goodwill_and_Intangible_Assets"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Trade_and_Non_Trade_Payables", typeof(Resources))]
    public class Payables : FundamentalIndicatorBase
    {
        /// <summary>
        /// Payables and Receivables keep the trade and non-trade wording in their keys although
        /// their class names are shorter; the base receives the key, not the class name.
        /// </summary>
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Trade_and_Non_Trade_Payables"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Trade_and_Non_Trade_Receivables", typeof(Resources))]
    public class Receivables : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Trade_and_Non_Trade_Receivables"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Tax_Assets", typeof(Resources))]
    public class TaxAssets : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Tax_Assets"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Inventory", typeof(Resources))]
    public class Inventory : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Inventory"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Property_Plant_Equipment_Net", typeof(Resources))]
    public class PropertyPlantAndEquipmentNet : FundamentalIndicatorBase
    {
        /// <summary>
        /// The key omits the "And" that the class name contains, so copy keys exactly rather than
        /// deriving them from class names.
        /// </summary>
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Property_Plant_Equipment_Net"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Deposit_Liabilities", typeof(Resources))]
    public class DepositLiabilities : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Deposit_Liabilities"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Deferred_Revenue", typeof(Resources))]
    public class DeferredRevenue : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Deferred_Revenue"; }
        }
    }

    /// <summary>
    /// Investments, InvestmentsCurrent and InvestmentsNonCurrent are three separate indicators with
    /// distinct keys; nothing here computes one from the others.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Investments_Non_Current", typeof(Resources))]
    public class InvestmentsNonCurrent : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Investments_Non_Current"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Investments_Current", typeof(Resources))]
    public class InvestmentsCurrent : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Investments_Current"; }
        }
    }

    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Investments", typeof(Resources))]
    public class Investments : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Investments"; }
        }
    }

    /// <summary>
    /// This class breaks the pattern of the others: its description key has the form
    /// Str_Indicator_..._Description, and its name key is the bare class name, so neither can be
    /// derived from the other.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_Indicator_Cash_and_Equivalents_Description", typeof(Resources))]
    public class CashAndEquivalents : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "CashAndEquivalents"; }
        }
    }

    /// <summary>
    /// TotalAssets is read under its own key; nothing here sums the other balance-sheet indicators
    /// to produce it.
    /// </summary>
    [CategoryLocalized("Str_FundamentalIndicator_Category_Balance_Sheet", typeof(Resources))]
    [DescriptionLocalized("Str_IndicatorDescription_Total_Assets", typeof(Resources))]
    public class TotalAssets : FundamentalIndicatorBase
    {
        private protected override string IndicatorName
        {
            get { return "IndicatorDescription_Total_Assets"; }
        }
    }
}
