#pragma warning disable 1591

namespace ValbeZa.Custom {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                return null;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }

        internal static string IndicatorNotAvailable {
            get {
                return null;
            }
        }

        internal static string Str_FileSizeIsTooLarge {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Balance_Sheet {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Cash_Flow_Statement {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Earnings {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Entity {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Income_Statement {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Insider {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Metrics {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Misc {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Ratios {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Return {
            get {
                return null;
            }
        }

        internal static string Str_FundamentalIndicator_Category_Sales {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Accumulated_Other_Comprehensive_Income {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Accumulated_Other_Comprehensive_Income_Description {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Assets_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Assets_Non_Current_Description {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Cash_and_Equivalents {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Cash_and_Equivalents_Description {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Cash_and_Equivalents_USD {
            get {
                return null;
            }
        }

        internal static string Str_Indicator_Cash_and_Equivalents_USD_Description {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Accumulated_Retained_Earnings_Deficit {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Asset_Turnover {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Average_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Average_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Book_Value_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Capital_Expenditure {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Consolidated_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Cost_of_Revenue {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Current_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Current_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Current_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Debt_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Debt_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Debt_to_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Deferred_Revenue {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Deposit_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Depreciation_Amortization_Accretion {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Dividend_Yield {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Dividends_per_Basic_Common_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earning_Before_Interest_Taxes {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earning_Before_Interest_Taxes_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_Before_Interest_Taxes_Depreciation_Amortization {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_Before_Interest_Taxes_Depreciation_Amortization_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_before_Tax {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_per_Basic_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_per_Basic_Share_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Earnings_per_Diluted_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_EBITDA_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Effect_of_Exchange_Rate_Changes_on_Cash {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Enterprise_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Enterprise_Value_over_EBIT {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Enterprise_Value_over_EBITDA {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Foreign_Currency_to_USD_Exchange_Rate {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Free_Cash_Flow {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Free_Cash_Flow_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Goodwill_and_Intangible_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Gross_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Gross_Profit {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Income_Tax_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Interest_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Inventory {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Invested_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Invested_Capital_Average {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Investments {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Investments_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Investments_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Issuance_Purchase_of_Equity_Shares {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Issuance_Repayment_of_Debt_Securities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Liabilities_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Market_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_Business_Acquisitions_and_Disposals {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_Change_in_Cash_Cash_Equivalents {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_from_Financing {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_from_Investing {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_from_Operations {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Cash_Flow_Investment_Acquisitions_and_Disposals {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Income_Common_Stock {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Income_Common_Stock_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Income_to_Non_Controlling_Interests {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Loss_Income_from_Discontinued_Operations {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Net_Profit_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Operating_Expenses {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Operating_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Payment_of_Dividends_Other_Cash_Distributions {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Payout_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Preferred_Dividends_Income_Statement_Impact {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Price_Earnings__Damodaran_Method_ {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Price_Sales_Damodaran_Method {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Price_to_Book_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Price_to_Earnings_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Price_to_Sales_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Property_Plant_Equipment_Net {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Research_and_Development_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Return_on_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Return_on_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Return_on_Invested_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Return_on_Sales {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Revenues {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Revenues_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Sales_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Selling_General_and_Administrative_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Share_Based_Compensation {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Share_Factor {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Shareholders_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Shareholders_Equity_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Tangible_Asset_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Tangible_Assets_Book_Value_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Tax_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Tax_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Total_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Total_Debt {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Total_Debt_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Total_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Trade_and_Non_Trade_Payables {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Trade_and_Non_Trade_Receivables {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Weighted_Average_Shares {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Weighted_Average_Shares_Diluted {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorDescription_Working_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Accumulated_Retained_Earnings_Deficit {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Asset_Turnover {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Average_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Average_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Book_Value_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Capital_Expenditure {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Consolidated_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Cost_of_Revenue {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Current_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Current_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Current_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Debt_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Debt_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Debt_to_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Deferred_Revenue {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Deposit_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Depreciation_Amortization_Accretion {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Dividend_Yield {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Dividends_per_Basic_Common_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earning_Before_Interest_Taxes {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earning_Before_Interest_Taxes_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_Before_Interest_Taxes_Depreciation_Amortization {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_Before_Interest_Taxes_Depreciation_Amortization_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_before_Tax {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_per_Basic_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_per_Basic_Share_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Earnings_per_Diluted_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EarningsDate {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EBITDA_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Effect_of_Exchange_Rate_Changes_on_Cash {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Enterprise_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Enterprise_Value_over_EBIT {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Enterprise_Value_over_EBITDA {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EPS_Growth_1_Year {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EPS_growth_current_year {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EPS_growth_past_5_years {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_EPS_growth_qtr_over_qtr {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Float_Short {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Foreign_Currency_to_USD_Exchange_Rate {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Free_Cash_Flow {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Free_Cash_Flow_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Goodwill_and_Intangible_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Gross_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Gross_Profit {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Income_Tax_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Insider_Ownership {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Insider_Transactions {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Institutional_Ownership {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Institutional_Transactions {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Interest_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Inventory {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Invested_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Invested_Capital_Average {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Investments {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Investments_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Investments_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Issuance_Purchase_of_Equity_Shares {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Issuance_Repayment_of_Debt_Securities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Liabilities_Non_Current {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_LongTerm_Debt_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Market_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_Business_Acquisitions_and_Disposals {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_Change_in_Cash_Cash_Equivalents {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_from_Financing {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_from_Investing {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_from_Operations {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Cash_Flow_Investment_Acquisitions_and_Disposals {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Income_Common_Stock {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Income_Common_Stock_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Income_to_Non_Controlling_Interests {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Loss_Income_from_Discontinued_Operations {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Net_Profit_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Operating_Expenses {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Operating_Income {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Operating_Margin {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Payment_of_Dividends_Other_Cash_Distributions {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Payout_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Preferred_Dividends_Income_Statement_Impact {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_Earnings {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_Earnings__Damodaran_Method_ {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_Earnings_To_Growth {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_Sales_Damodaran_Method {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_to_Book_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_to_Earnings_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Price_to_Sales_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Property_Plant_Equipment_Net {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Quick_Ratio {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Research_and_Development_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Return_on_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Return_on_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Return_on_Invested_Capital {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Return_on_Sales {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Revenues {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Revenues_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Sales_growth_past_5_years {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Sales_growth_qtr_over_qtr {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Sales_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Selling_General_and_Administrative_Expense {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Share_Based_Compensation {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Share_Factor {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Shareholders_Equity {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Shareholders_Equity_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Tangible_Asset_Value {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Tangible_Assets_Book_Value_per_Share {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Tax_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Tax_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Total_Assets {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Total_Debt {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Total_Debt_USD {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Total_Liabilities {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Trade_and_Non_Trade_Payables {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Trade_and_Non_Trade_Receivables {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Weighted_Average_Shares {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Weighted_Average_Shares_Diluted {
            get {
                return null;
            }
        }

        internal static string Str_IndicatorName_Working_Capital {
            get {
                return null;
            }
        }

        internal static string Str_InfoIndicator_LicenseRequired {
            get {
                return null;
            }
        }

        internal static string Str_InfoIndicator_Loading {
            get {
                return null;
            }
        }

        internal static string Str_InfoIndicator_NotAvailable {
            get {
                return null;
            }
        }

        internal static string Str_InsufficientHistoricalData2CalcIndicator_Message_Format {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_PhaseTitle {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_TrendNames_Big {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_TrendNames_Middle {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_TrendNames_Small {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_TrendNames_Smallest {
            get {
                return null;
            }
        }

        internal static string Str_MarketPhases_TrendTitle {
            get {
                return null;
            }
        }

        internal static string Str_NextDividendsDate {
            get {
                return null;
            }
        }

        internal static string Str_NextEarningsDate {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Expiry_Description {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Expiry_DisplayName {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Field_Description {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Field_DisplayName {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_OptionType_Description {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_OptionType_DisplayName {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Strike_Description {
            get {
                return null;
            }
        }

        internal static string Str_OptionIndicator_Strike_DisplayName {
            get {
                return null;
            }
        }

        internal static string Str_OptionSubscriberBase_NoOptionFound {
            get {
                return null;
            }
        }

        internal static string Str_OptionSubscriberBase_NoOptionsAvailable {
            get {
                return null;
            }
        }

        internal static string Str_Strategy_YoucanAccessWithDefaultInput {
            get {
                return null;
            }
        }

        internal static string Str_WrongTimeFrame {
            get {
                return null;
            }
        }
    }
}

#pragma warning restore 1591
