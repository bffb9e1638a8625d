namespace ValbeZa.EODScreener.Properties {
    
    
    internal partial class Resources {
        
        internal static string FP_Pattern_TL_Support__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_TL_Support__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_Pattern_Triangle_Ascending__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Triangle_Ascending__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_Pattern_Triangle_Descending__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Triangle_Descending__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_Pattern_Wedge__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Wedge__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_Pattern_Wedge_Down__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Wedge_Down__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_Pattern_Wedge_Up__Strong_ {
            get {
                return ResourceManager.GetString("FP_Pattern_Wedge_Up__Strong_", resourceCulture);
            }
        }
        
        internal static string FP_PayoutRatio_High___50__ {
            get {
                return ResourceManager.GetString("FP_PayoutRatio_High___50__", resourceCulture);
            }
        }
        
        internal static string FP_PayoutRatio_Low___20__ {
            get {
                return ResourceManager.GetString("FP_PayoutRatio_Low___20__", resourceCulture);
            }
        }
        
        internal static string FP_PB_High___5_ {
            get {
                return ResourceManager.GetString("FP_PB_High___5_", resourceCulture);
            }
        }
        
        internal static string FP_PB_Low___1_ {
            get {
                return ResourceManager.GetString("FP_PB_Low___1_", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_1 {
            get {
                return ResourceManager.GetString("FP_PB_Over_1", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_10 {
            get {
                return ResourceManager.GetString("FP_PB_Over_10", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_2 {
            get {
                return ResourceManager.GetString("FP_PB_Over_2", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_3 {
            get {
                return ResourceManager.GetString("FP_PB_Over_3", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_4 {
            get {
                return ResourceManager.GetString("FP_PB_Over_4", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_5 {
            get {
                return ResourceManager.GetString("FP_PB_Over_5", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_6 {
            get {
                return ResourceManager.GetString("FP_PB_Over_6", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_7 {
            get {
                return ResourceManager.GetString("FP_PB_Over_7", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_8 {
            get {
                return ResourceManager.GetString("FP_PB_Over_8", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_9 {
            get {
                return ResourceManager.GetString("FP_PB_Over_9", resourceCulture);
            }
        }
        
        internal static string FP_PB_Over_Format {
            get {
                return ResourceManager.GetString("FP_PB_Over_Format", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_1 {
            get {
                return ResourceManager.GetString("FP_PB_Under_1", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_10 {
            get {
                return ResourceManager.GetString("FP_PB_Under_10", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_2 {
            get {
                return ResourceManager.GetString("FP_PB_Under_2", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_3 {
            get {
                return ResourceManager.GetString("FP_PB_Under_3", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_4 {
            get {
                return ResourceManager.GetString("FP_PB_Under_4", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_5 {
            get {
                return ResourceManager.GetString("FP_PB_Under_5", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_6 {
            get {
                return ResourceManager.GetString("FP_PB_Under_6", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_7 {
            get {
                return ResourceManager.GetString("FP_PB_Under_7", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_8 {
            get {
                return ResourceManager.GetString("FP_PB_Under_8", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_9 {
            get {
                return ResourceManager.GetString("FP_PB_Under_9", resourceCulture);
            }
        }
        
        internal static string FP_PB_Under_Format {
            get {
                return ResourceManager.GetString("FP_PB_Under_Format", resourceCulture);
            }
        }
        
        internal static string FP_PE_High___50_ {
            get {
                return ResourceManager.GetString("FP_PE_High___50_", resourceCulture);
            }
        }
        
        internal static string FP_PE_Low___15_ {
            get {
                return ResourceManager.GetString("FP_PE_Low___15_", resourceCulture);
            }
        }
        
        internal static string FP_PE_Profitable___0_ {
            get {
                return ResourceManager.GetString("FP_PE_Profitable___0_", resourceCulture);
            }
        }
        
        internal static string FP_PEG_High___2_ {
            get {
                return ResourceManager.GetString("FP_PEG_High___2_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Half_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m100_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m100_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_m75_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_m75_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p100_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p100_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_p75_ {
            get {
                return ResourceManager.GetString("FP_Performance_Half_p75_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Half_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Half_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Month_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_m10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_m10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_m20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_m20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_m30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_m30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_m50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_m50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_p50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Month_p50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Month_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Month_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_m10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_m10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_m20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_m20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_m30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_m30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_m50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_m50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_p50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_p50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Quarter_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Quarter_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today__10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today__10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today__15_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today__15_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today__5_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today__5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today__p15_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today__p15_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Today_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today_m5_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today_m5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today_p5_ {
            get {
                return ResourceManager.GetString("FP_Performance_Today_p5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Today_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Today_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Week_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_m10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_m10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_m20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_m20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_m30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_m30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Week_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Week_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Week_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__100_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__100_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__200_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__200_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__300_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__300_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year__500_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year__500_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_Down {
            get {
                return ResourceManager.GetString("FP_Performance_Year_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_m30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_m30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_m50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_m50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_m75_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_m75_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_p50_ {
            get {
                return ResourceManager.GetString("FP_Performance_Year_p50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_Year_Up {
            get {
                return ResourceManager.GetString("FP_Performance_Year_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__10_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__20_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__30_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__5_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__50_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD__75_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD__75_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_Down {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_Down", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p10_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p10_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p100_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p100_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p20_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p20_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p30_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p30_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p5_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_p50_ {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_p50_", resourceCulture);
            }
        }
        
        internal static string FP_Performance_YTD_Up {
            get {
                return ResourceManager.GetString("FP_Performance_YTD_Up", resourceCulture);
            }
        }
        
        internal static string FP_Performance2_Today__5_ {
            get {
                return ResourceManager.GetString("FP_Performance2_Today__5_", resourceCulture);
            }
        }
        
        internal static string FP_Performance2_Today_5_ {
            get {
                return ResourceManager.GetString("FP_Performance2_Today_5_", resourceCulture);
            }
        }
        
        internal static string FP_Price_ {
            get {
                return ResourceManager.GetString("FP_Price_", resourceCulture);
            }
        }
        
        internal static string FP_PriceCash_Low___3_ {
            get {
                return ResourceManager.GetString("FP_PriceCash_Low___3_", resourceCulture);
            }
        }
        
        internal static string FP_PS_High___10_ {
            get {
                return ResourceManager.GetString("FP_PS_High___10_", resourceCulture);
            }
        }
        
        internal static string FP_QuickRatio_High___3_ {
            get {
                return ResourceManager.GetString("FP_QuickRatio_High___3_", resourceCulture);
            }
        }
        
        internal static string FP_QuickRatio_Low___0_5_ {
            get {
                return ResourceManager.GetString("FP_QuickRatio_Low___0_5_", resourceCulture);
            }
        }
        
        internal static string FP_QuickRatio_Over_0_5 {
            get {
                return ResourceManager.GetString("FP_QuickRatio_Over_0_5", resourceCulture);
            }
        }
        
        internal static string FP_QuickRatio_Over_1_5 {
            get {
                return ResourceManager.GetString("FP_QuickRatio_Over_1_5", resourceCulture);
            }
        }
        
        internal static string FP_QuickRatio_Under_0_5 {
            get {
                return ResourceManager.GetString("FP_QuickRatio_Under_0_5", resourceCulture);
            }
        }
        
        internal static string FP_ReturnOnAssets_Very_Negative____15__ {
            get {
                return ResourceManager.GetString("FP_ReturnOnAssets_Very_Negative____15__", resourceCulture);
            }
        }
        
        internal static string FP_ReturnOnAssets_Very_Positive___15__ {
            get {
                return ResourceManager.GetString("FP_ReturnOnAssets_Very_Positive___15__", resourceCulture);
            }
        }
        
        internal static string FP_ReturnOnEquity_Very_Positive___30__ {
            get {
                return ResourceManager.GetString("FP_ReturnOnEquity_Very_Positive___30__", resourceCulture);
            }
        }
        
        internal static string FP_ReturnOnInvestment_Very_Negative____10__ {
            get {
                return ResourceManager.GetString("FP_ReturnOnInvestment_Very_Negative____10__", resourceCulture);
            }
        }
        
        internal static string FP_ReturnOnInvestment_Very_Positive___25__ {
            get {
                return ResourceManager.GetString("FP_ReturnOnInvestment_Very_Positive___25__", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Not_Overbought___50_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Not_Overbought___50_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Not_Overbought___60_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Not_Overbought___60_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Not_Oversold___40_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Not_Oversold___40_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Not_Oversold___50_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Not_Oversold___50_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_bought__60_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_bought__60_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_bought__70_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_bought__70_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_bought__80_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_bought__80_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_bought__90_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_bought__90_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_sold__10_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_sold__10_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_sold__20_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_sold__20_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_sold__30_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_sold__30_", resourceCulture);
            }
        }
        
        internal static string FP_RSI14_Over_sold__40_ {
            get {
                return ResourceManager.GetString("FP_RSI14_Over_sold__40_", resourceCulture);
            }
        }
        
        internal static string FP_Sector_Basic_Materials {
            get {
                return ResourceManager.GetString("FP_Sector_Basic_Materials", resourceCulture);
            }
        }
        
        internal static string FP_Sector_Conglomerates {
            get {
                return ResourceManager.GetString("FP_Sector_Conglomerates", resourceCulture);
            }
        }
    }
}
