// Resource keys the FinViz screener's filters read and no other part of the resource class names.
namespace ValbeZa.EODScreener.Properties {
    internal partial class Resources {
        internal static string FPG_Earnings {
            get {
                return ResourceManager.GetString("FPG_Earnings", resourceCulture);
            }
        }

        internal static string FPG_Indicators {
            get {
                return ResourceManager.GetString("FPG_Indicators", resourceCulture);
            }
        }

        internal static string FPG_Insider {
            get {
                return ResourceManager.GetString("FPG_Insider", resourceCulture);
            }
        }

        internal static string FPG_Location {
            get {
                return ResourceManager.GetString("FPG_Location", resourceCulture);
            }
        }

        internal static string FPG_Misc {
            get {
                return ResourceManager.GetString("FPG_Misc", resourceCulture);
            }
        }

        internal static string FPG_Price {
            get {
                return ResourceManager.GetString("FPG_Price", resourceCulture);
            }
        }

        internal static string FPG_PriceMove {
            get {
                return ResourceManager.GetString("FPG_PriceMove", resourceCulture);
            }
        }

        internal static string FPG_Ratios {
            get {
                return ResourceManager.GetString("FPG_Ratios", resourceCulture);
            }
        }

        internal static string FPG_Return {
            get {
                return ResourceManager.GetString("FPG_Return", resourceCulture);
            }
        }

        internal static string FPG_Sales {
            get {
                return ResourceManager.GetString("FPG_Sales", resourceCulture);
            }
        }

        internal static string FPG_Volume {
            get {
                return ResourceManager.GetString("FPG_Volume", resourceCulture);
            }
        }

        internal static string FP_20DayHighLow {
            get {
                return ResourceManager.GetString("FP_20DayHighLow", resourceCulture);
            }
        }

        internal static string FP_20DaySimpleMovingAverage {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage", resourceCulture);
            }
        }

        internal static string FP_50DaySimpleMovingAverage {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage", resourceCulture);
            }
        }

        internal static string FP_Beta {
            get {
                return ResourceManager.GetString("FP_Beta", resourceCulture);
            }
        }

        internal static string FP_Candlestick {
            get {
                return ResourceManager.GetString("FP_Candlestick", resourceCulture);
            }
        }

        internal static string FP_Change_From_Open {
            get {
                return ResourceManager.GetString("FP_Change_From_Open", resourceCulture);
            }
        }

        internal static string FP_CurrentRatio {
            get {
                return ResourceManager.GetString("FP_CurrentRatio", resourceCulture);
            }
        }

        internal static string FP_Current_Volume {
            get {
                return ResourceManager.GetString("FP_Current_Volume", resourceCulture);
            }
        }

        internal static string FP_DividendYield_Title {
            get {
                return ResourceManager.GetString("FP_DividendYield_Title", resourceCulture);
            }
        }

        internal static string FP_EPSGrowthNext5Years {
            get {
                return ResourceManager.GetString("FP_EPSGrowthNext5Years", resourceCulture);
            }
        }

        internal static string FP_EPSGrowthQtrOverQtr {
            get {
                return ResourceManager.GetString("FP_EPSGrowthQtrOverQtr", resourceCulture);
            }
        }

        internal static string FP_EPSGrowthThisYear {
            get {
                return ResourceManager.GetString("FP_EPSGrowthThisYear", resourceCulture);
            }
        }

        internal static string FP_EPSGrowth_Fwd_5_Yrs {
            get {
                return ResourceManager.GetString("FP_EPSGrowth_Fwd_5_Yrs", resourceCulture);
            }
        }

        internal static string FP_EPSGrowth_Past5Years {
            get {
                return ResourceManager.GetString("FP_EPSGrowth_Past5Years", resourceCulture);
            }
        }

        internal static string FP_FloatShort {
            get {
                return ResourceManager.GetString("FP_FloatShort", resourceCulture);
            }
        }

        internal static string FP_GrossMargin {
            get {
                return ResourceManager.GetString("FP_GrossMargin", resourceCulture);
            }
        }

        internal static string FP_Industry_Toy___Hobby_Stores {
            get {
                return ResourceManager.GetString("FP_Industry_Toy___Hobby_Stores", resourceCulture);
            }
        }

        internal static string FP_Industry_Toys___Games {
            get {
                return ResourceManager.GetString("FP_Industry_Toys___Games", resourceCulture);
            }
        }

        internal static string FP_Industry_Trucking {
            get {
                return ResourceManager.GetString("FP_Industry_Trucking", resourceCulture);
            }
        }

        internal static string FP_Industry_Trucks___Other_Vehicles {
            get {
                return ResourceManager.GetString("FP_Industry_Trucks___Other_Vehicles", resourceCulture);
            }
        }

        internal static string FP_Industry_Waste_Management {
            get {
                return ResourceManager.GetString("FP_Industry_Waste_Management", resourceCulture);
            }
        }

        internal static string FP_Industry_Water_Utilities {
            get {
                return ResourceManager.GetString("FP_Industry_Water_Utilities", resourceCulture);
            }
        }

        internal static string FP_Industry_Wholesale__Other {
            get {
                return ResourceManager.GetString("FP_Industry_Wholesale__Other", resourceCulture);
            }
        }

        internal static string FP_Industry_Wireless_Communications {
            get {
                return ResourceManager.GetString("FP_Industry_Wireless_Communications", resourceCulture);
            }
        }

        internal static string FP_InsiderOwnership {
            get {
                return ResourceManager.GetString("FP_InsiderOwnership", resourceCulture);
            }
        }

        internal static string FP_InsiderOwnership_High___30__ {
            get {
                return ResourceManager.GetString("FP_InsiderOwnership_High___30__", resourceCulture);
            }
        }

        internal static string FP_InsiderOwnership_Very_High___50__ {
            get {
                return ResourceManager.GetString("FP_InsiderOwnership_Very_High___50__", resourceCulture);
            }
        }

        internal static string FP_InsiderTransactions {
            get {
                return ResourceManager.GetString("FP_InsiderTransactions", resourceCulture);
            }
        }

        internal static string FP_InsiderTransactions_Very_Positive___20__ {
            get {
                return ResourceManager.GetString("FP_InsiderTransactions_Very_Positive___20__", resourceCulture);
            }
        }

        internal static string FP_InstitutionalOwnership {
            get {
                return ResourceManager.GetString("FP_InstitutionalOwnership", resourceCulture);
            }
        }

        internal static string FP_InstitutionalOwnership_High___90__ {
            get {
                return ResourceManager.GetString("FP_InstitutionalOwnership_High___90__", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__10_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__10_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__15_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__15_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__20_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__20_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__25_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__25_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__30_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__30_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__35_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__35_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__40_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__40_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__45_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__45_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__50_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__50_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Over__5_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Over__5_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Title {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Title", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__10_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__10_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__15_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__15_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__20_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__20_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__25_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__25_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__30_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__30_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__35_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__35_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__40_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__40_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__45_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__45_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__50_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__50_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Under__5_ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Under__5_", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Very_Negative___20__ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Very_Negative___20__", resourceCulture);
            }
        }

        internal static string FP_InstitutionalTransactions_Very_Positiv___20__ {
            get {
                return ResourceManager.GetString("FP_InstitutionalTransactions_Very_Positiv___20__", resourceCulture);
            }
        }

        internal static string FP_LTDebtEquity_High___0_5_ {
            get {
                return ResourceManager.GetString("FP_LTDebtEquity_High___0_5_", resourceCulture);
            }
        }

        internal static string FP_LTDebtEquity_Low___0_1_ {
            get {
                return ResourceManager.GetString("FP_LTDebtEquity_Low___0_1_", resourceCulture);
            }
        }

        internal static string FP_LT_Debt_Equity {
            get {
                return ResourceManager.GetString("FP_LT_Debt_Equity", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_High___20__ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_High___20__", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Title {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Title", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_0_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_0_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_35_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_35_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_40_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_40_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_45_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_45_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_50_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_50_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_60_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_60_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_70_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_70_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_80_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_80_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Under_90_ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Under_90_", resourceCulture);
            }
        }

        internal static string FP_NetProfitMargin_Very_Negative____20__ {
            get {
                return ResourceManager.GetString("FP_NetProfitMargin_Very_Negative____20__", resourceCulture);
            }
        }

        internal static string FP_OperatingMargin {
            get {
                return ResourceManager.GetString("FP_OperatingMargin", resourceCulture);
            }
        }

        internal static string FP_OperatingMargin_Very_Negative___20__ {
            get {
                return ResourceManager.GetString("FP_OperatingMargin_Very_Negative___20__", resourceCulture);
            }
        }

        internal static string FP_OptionsShort {
            get {
                return ResourceManager.GetString("FP_OptionsShort", resourceCulture);
            }
        }

        internal static string FP_OptionsShort_Optionable {
            get {
                return ResourceManager.GetString("FP_OptionsShort_Optionable", resourceCulture);
            }
        }

        internal static string FP_OptionsShort_Optionable_and_shortable {
            get {
                return ResourceManager.GetString("FP_OptionsShort_Optionable_and_shortable", resourceCulture);
            }
        }

        internal static string FP_OptionsShort_Shortable {
            get {
                return ResourceManager.GetString("FP_OptionsShort_Shortable", resourceCulture);
            }
        }

        internal static string FP_PB_Change {
            get {
                return ResourceManager.GetString("FP_PB_Change", resourceCulture);
            }
        }

        internal static string FP_PB_Country {
            get {
                return ResourceManager.GetString("FP_PB_Country", resourceCulture);
            }
        }

        internal static string FP_PB_P_S {
            get {
                return ResourceManager.GetString("FP_PB_P_S", resourceCulture);
            }
        }

        internal static string FP_PB_RSI_14 {
            get {
                return ResourceManager.GetString("FP_PB_RSI_14", resourceCulture);
            }
        }

        internal static string FP_PB_Relative_Volume {
            get {
                return ResourceManager.GetString("FP_PB_Relative_Volume", resourceCulture);
            }
        }

        internal static string FP_PEG {
            get {
                return ResourceManager.GetString("FP_PEG", resourceCulture);
            }
        }

        internal static string FP_Pattern_Channel_Down__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Channel_Down__Strong_", resourceCulture);
            }
        }

        internal static string FP_Pattern_Channel_Up__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Channel_Up__Strong_", resourceCulture);
            }
        }

        internal static string FP_Pattern_Channel__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Channel__Strong_", resourceCulture);
            }
        }

        internal static string FP_Pattern_Horizontal_S_R__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Horizontal_S_R__Strong_", resourceCulture);
            }
        }

        internal static string FP_Pattern_TL_Resistance__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_TL_Resistance__Strong_", resourceCulture);
            }
        }

        internal static string FP_PayoutRatio {
            get {
                return ResourceManager.GetString("FP_PayoutRatio", resourceCulture);
            }
        }

        internal static string FP_Performance {
            get {
                return ResourceManager.GetString("FP_Performance", resourceCulture);
            }
        }

        internal static string FP_Performance2 {
            get {
                return ResourceManager.GetString("FP_Performance2", resourceCulture);
            }
        }

        internal static string FP_QuickRatio_Title {
            get {
                return ResourceManager.GetString("FP_QuickRatio_Title", resourceCulture);
            }
        }

        internal static string FP_ReturnOnAssets_5_Year_Average {
            get {
                return ResourceManager.GetString("FP_ReturnOnAssets_5_Year_Average", resourceCulture);
            }
        }

        internal static string FP_ReturnOnInvestment {
            get {
                return ResourceManager.GetString("FP_ReturnOnInvestment", resourceCulture);
            }
        }

        internal static string FP_SalesGrowthQtrOverQtr {
            get {
                return ResourceManager.GetString("FP_SalesGrowthQtrOverQtr", resourceCulture);
            }
        }

        internal static string FP_Signal {
            get {
                return ResourceManager.GetString("FP_Signal", resourceCulture);
            }
        }

        internal static string Fp50DayHighLow_DisplayName_ {
            get {
                return ResourceManager.GetString("Fp50DayHighLow_DisplayName_", resourceCulture);
            }
        }

        internal static string FpAverageTrueRange_DisplayName_ {
            get {
                return ResourceManager.GetString("FpAverageTrueRange_DisplayName_", resourceCulture);
            }
        }

        internal static string FpForwardPe_DisplayName_ {
            get {
                return ResourceManager.GetString("FpForwardPe_DisplayName_", resourceCulture);
            }
        }

        internal static string FpPriceFreeCashFlow_DisplayName_ {
            get {
                return ResourceManager.GetString("FpPriceFreeCashFlow_DisplayName_", resourceCulture);
            }
        }

        internal static string FpSalesGrowthPast5Years_DisplayName_ {
            get {
                return ResourceManager.GetString("FpSalesGrowthPast5Years_DisplayName_", resourceCulture);
            }
        }

        internal static string FpSector_DisplayName_ {
            get {
                return ResourceManager.GetString("FpSector_DisplayName_", resourceCulture);
            }
        }

        internal static string Str_Price {
            get {
                return ResourceManager.GetString("Str_Price", resourceCulture);
            }
        }

        internal static string str_PE {
            get {
                return ResourceManager.GetString("str_PE", resourceCulture);
            }
        }

        internal static string str_index {
            get {
                return ResourceManager.GetString("str_index", resourceCulture);
            }
        }

        internal static string str_price_cash {
            get {
                return ResourceManager.GetString("str_price_cash", resourceCulture);
            }
        }
    }
}
