/*
 * Declares a set of income-statement indicator types that each subclass FundamentalIndicatorBase
 * and differ from one another in just two ways: the string their overridden IndicatorName property
 * returns, and the resource keys passed to their localized attributes. Every class here tags
 * itself with the same income-statement category resource and its own distinct description
 * resource, both named through nameof against Resources, so a renamed or removed resource property
 * fails the build instead of surfacing later. None of these types adds fields, state or methods;
 * any behaviour beyond these values lives in the base type.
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
/// Income_Statement
/// </summary>
/// 

// Fundamental Indicator for Operating_Income
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Operating_Income
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Operating_Income), typeof(Resources))]
    public class OperatingIncome : FundamentalIndicatorBase
    {
        /// <summary>
        /// The key is a fixed literal that is not derived from the class name, so renaming
        /// OperatingIncome leaves "operatingIncome" unchanged; because the member is private
        /// protected, only subclasses in this same assembly can override or read it.
        /// </summary>
        private protected override string IndicatorName => "operatingIncome";
    }
}

// Fundamental Indicator for Gross_Profit
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Gross_Profit
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Gross_Profit), typeof(Resources))]
    public class GrossProfit : FundamentalIndicatorBase
    {
        /// <summary>
        /// An expression-bodied getter returning a string literal, so every read yields the same
        /// interned "grossProfit" instance and the class holds no per-instance state.
        /// </summary>
        private protected override string IndicatorName => "grossProfit";
    }
}

// Fundamental Indicator for Dps
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Dividends_per_Basic_Common_Share
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Dividends_per_Basic_Common_Share), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class Dps : FundamentalIndicatorBase
    {
        /// <summary>
        /// Only the returned literal "dps" is exposed through IndicatorName; the type name Dps is
        /// not what this member hands out.
        /// </summary>
        private protected override string IndicatorName => "dps";
    }
}

// Fundamental Indicator for EbitUsd
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// EbitUsd has no XML summary; its description resource ends in _USD, which separates it from
    /// the Ebit class further down that uses the non-USD description key.
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Earning_Before_Interest_Taxes_USD), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class EbitUsd : FundamentalIndicatorBase
    {
        /// <summary>
        /// Ebit returns "ebit", while this class returns "ebitUSD" with an upper-case USD suffix,
        /// the same suffix style used by "netIncCmnUSD", "revenueUSD" and "epsUSD" in this file.
        /// </summary>
        private protected override string IndicatorName => "ebitUSD";
    }
}

// Fundamental Indicator NetIncCmnUsd
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Net_Income_Common_Stock_USD
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Net_Income_Common_Stock_USD), typeof(Resources))]
    public class NetIncCmnUsd : FundamentalIndicatorBase
    {
        /// <summary>
        /// NetIncCmnUsd pairs with NetIncomeCommonStock: this one returns "netIncCmnUSD" and the
        /// other "netIncCmn", and their description resources likewise differ only by the USD
        /// suffix.
        /// </summary>
        private protected override string IndicatorName => "netIncCmnUSD";
    }
}

// Fundamental Indicator for Revenue
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Revenues_USD
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Revenues_USD), typeof(Resources))]
    public class RevenuesUsd : FundamentalIndicatorBase
    {
        /// <summary>
        /// The class name is plural, RevenuesUsd, but the key is singular "revenueUSD"; the key,
        /// not the class name, is what this override exposes.
        /// </summary>
        private protected override string IndicatorName => "revenueUSD";
    }
}

// Fundamental Indicator EpsUsd 
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Earnings_per_Basic_Share_USD
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Earnings_per_Basic_Share_USD), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class EpsUsd : FundamentalIndicatorBase
    {
        /// <summary>
        /// One of three earnings-per-share keys here: "eps", "epsDil" and "epsUSD" each belong to a
        /// separate class with its own description resource.
        /// </summary>
        private protected override string IndicatorName => "epsUSD";
    }
}

// Fundamental Indicator for Ebit
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Ebit has no XML summary, so the DescriptionLocalized resource named on the next line is its
    /// only description in code.
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Earning_Before_Interest_Taxes), typeof(Resources))]
    public class Ebit : FundamentalIndicatorBase
    {
        /// <summary>
        /// Plain "ebit" key; the USD counterpart is returned by EbitUsd above.
        /// </summary>
        private protected override string IndicatorName => "ebit";
    }
}

// Fundamental Indicator - Weighted_Average_Shares_Diluted
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Weighted_Average_Shares_Diluted
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Weighted_Average_Shares_Diluted), typeof(Resources))]
    public class SharesWaDil : FundamentalIndicatorBase
    {
        /// <summary>
        /// The literal writes WA in upper case while the class name SharesWaDil writes Wa; the
        /// literal is independent of the name, so keep it exactly as written.
        /// </summary>
        private protected override string IndicatorName => "sharesWADil";
    }
}

// Fundamental Indicator for SharesWa
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// SharesWa has no summary; its category attribute uses the same shared income-statement
    /// resource key as every other class in this file.
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Weighted_Average_Shares), typeof(Resources))]
    public class SharesWa : FundamentalIndicatorBase
    {
        /// <summary>
        /// "sharesWA" is the non-diluted partner of "sharesWADil" returned by SharesWaDil.
        /// </summary>
        private protected override string IndicatorName => "sharesWA";
    }
}

// Fundamental Indicator for EpsDil
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Earnings_per_Diluted_Share), typeof(Resources))]
    public class EpsDil : FundamentalIndicatorBase
    {
        /// <summary>
        /// Diluted per-share key; the basic one, "eps", is returned by Eps below.
        /// </summary>
        private protected override string IndicatorName => "epsDil";
    }
}

// Fundamental Indicator for Eps
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Earnings_per_Basic_Share
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Earnings_per_Basic_Share), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class Eps : FundamentalIndicatorBase
    {
        /// <summary>
        /// Eps and EpsUsd differ only by the USD suffix, on both the key and the description
        /// resource.
        /// </summary>
        private protected override string IndicatorName => "eps";
    }
}

// Fundamental Indicator for NetIncomeCommonStock
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// This class has no summary; its description comes from the Net_Income_Common_Stock resource.
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Net_Income_Common_Stock), typeof(Resources))]
    public class NetIncomeCommonStock : FundamentalIndicatorBase
    {
        /// <summary>
        /// Class name and key diverge by more than casing here: NetIncomeCommonStock returns the
        /// abbreviated "netIncCmn".
        /// </summary>
        private protected override string IndicatorName => "netIncCmn";
    }
}

// Fundamental Indicator for Preferred_Dividends_Income_Statement_Impact
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Preferred_Dividends_Income_Statement_Impact
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Preferred_Dividends_Income_Statement_Impact), typeof(Resources))]
    public class PreferredDividends : FundamentalIndicatorBase
    {
        /// <summary>
        /// PreferredDividends returns "prefDivis", an abbreviation that does not follow the class
        /// name.
        /// </summary>
        private protected override string IndicatorName => "prefDivis";
    }
}

// Fundamental Indicator for Net_Income
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Net_Income), typeof(Resources))]
    public class NetIncome : FundamentalIndicatorBase
    {
        /// <summary>
        /// "netIncome", "netIncCmn", "netIncNCI" and "netIncDis" share a prefix across four
        /// classes, so the suffix alone tells these keys apart.
        /// </summary>
        private protected override string IndicatorName => "netIncome";
    }
}

// Fundamental Indicator for Net_Income_to_Non_Controlling_Interests
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Net_Income_to_Non_Controlling_Interests
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Net_Income_to_Non_Controlling_Interests), typeof(Resources))]
    public class NetIncNCI : FundamentalIndicatorBase
    {
        /// <summary>
        /// Key and class name match apart from the casing of the first letter.
        /// </summary>
        private protected override string IndicatorName => "netIncNCI";
    }
}

// Fundamental Indicator for Consolidated_Income
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Consolidated_Income
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Consolidated_Income), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class ConsolidatedIncome : FundamentalIndicatorBase
    {
        /// <summary>
        /// ConsolidatedIncome returns "consolNetIncExclMinInt", the longest key in the file and
        /// worded differently from the class name.
        /// </summary>
        private protected override string IndicatorName => "consolNetIncExclMinInt";
    }
}

// Fundamental Indicator for Net_Income_from_Discontinued_Operations
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Net_Income_from_Discontinued_Operations
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Net_Loss_Income_from_Discontinued_Operations), typeof(Resources))]
    public class NetIncDis : FundamentalIndicatorBase
    {
        /// <summary>
        /// The description resource named in the attribute,
        /// Net_Loss_Income_from_Discontinued_Operations, differs in wording from the summary text;
        /// the attribute, not the summary, names the resource used.
        /// </summary>
        private protected override string IndicatorName => "netIncDis";
    }
}

// Fundamental Indicator for IncomeTaxExpense
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Income_Tax_Expense), typeof(Resources))]
    public class IncomeTaxExpense : FundamentalIndicatorBase
    {
        /// <summary>
        /// "inctax" is all lower case with no internal capital, unlike the camelCase keys
        /// elsewhere; copy it exactly when reusing it.
        /// </summary>
        private protected override string IndicatorName => "inctax";
    }
}

// Fundamental Indicator for Interest_Expense
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Interest_Expense
    /// </summary>
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Interest_Expense), typeof(Resources))]
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    public class InterestExpense : FundamentalIndicatorBase
    {
        /// <summary>
        /// "intexp" follows the same all-lower style as "inctax", "opex", "rnd" and "sgna".
        /// </summary>
        private protected override string IndicatorName => "intexp";
    }
}

// Fundamental Indicator for Operating_Expenses
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// The two attributes appear in differing order across classes in this file; since each is a
    /// different attribute type, the order does not change which resource each one names.
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Operating_Expenses), typeof(Resources))] 
    public class OperatingExpenses : FundamentalIndicatorBase
    {
        /// <summary>
        /// "opex" is an abbreviation unrelated in spelling to OperatingExpenses.
        /// </summary>
        private protected override string IndicatorName => "opex";
    }
}

// Fundamental Indicator for Research_and_Development_Expense
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Research_and_Development_Expense
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Research_and_Development_Expense), typeof(Resources))]
    public class RnD : FundamentalIndicatorBase
    {
        /// <summary>
        /// RnD returns "rnd", all lower case.
        /// </summary>
        private protected override string IndicatorName => "rnd";
    }
}

// Fundamental Indicator for Selling_General_and_Administrative_Expense
namespace ValbeZa.Custom.Indicators.Fundamentals.IncomeStatement
{
    /// <summary>
    /// Selling_General_and_Administrative_Expense
    /// </summary>
    [CategoryLocalized(nameof(Resources.Str_FundamentalIndicator_Category_Income_Statement), typeof(Resources))]
    [DescriptionLocalized(nameof(Resources.Str_IndicatorDescription_Selling_General_and_Administrative_Expense), typeof(Resources))]
    public class SellingGeneralAndAdministrativeExpense : FundamentalIndicatorBase
    {
        /// <summary>
        /// The short key "sgna" bears little resemblance to the long class name, so trace its use
        /// by the literal rather than by SellingGeneralAndAdministrativeExpense.
        /// </summary>
        private protected override string IndicatorName => "sgna";
    }
}
