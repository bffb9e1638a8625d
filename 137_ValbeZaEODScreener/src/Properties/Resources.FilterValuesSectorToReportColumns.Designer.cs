namespace ValbeZa.EODScreener.Properties {
    internal partial class Resources {
        internal static string FP_Sector_Consumer_Goods {
            get {
                return null;
            }
        }
        
        internal static string FP_Sector_Financial {
            get {
                return ResourceManager.GetString("FP_Sector_Financial", resourceCulture);
            }
        }
        
        internal static string FP_Sector_Healthcare {
            get {
                return ResourceManager.GetString("FP_Sector_Healthcare", resourceCulture);
            }
        }
        
        internal static string FP_Sector_Industrialgoods {
            get {
                return null;
            }
        }
        
        internal static string FP_Sector_Services {
            get {
                return null;
            }
        }
        
        internal static string FP_Sector_Technology {
            get {
                return ResourceManager.GetString("FP_Sector_Technology", resourceCulture);
            }
        }
        
        internal static string FP_Sector_Utilities {
            get {
                return ResourceManager.GetString("FP_Sector_Utilities", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Channel {
            get {
                return ResourceManager.GetString("FP_Signal_Channel", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Channel_Down {
            get {
                return ResourceManager.GetString("FP_Signal_Channel_Down", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Channel_Up {
            get {
                return ResourceManager.GetString("FP_Signal_Channel_Up", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Double_Bottom {
            get {
                return ResourceManager.GetString("FP_Signal_Double_Bottom", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Double_Top {
            get {
                return ResourceManager.GetString("FP_Signal_Double_Top", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Downgrades {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Earnings_After {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Earnings_Before {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Head___Shoulders {
            get {
                return ResourceManager.GetString("FP_Signal_Head___Shoulders", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Head___Shoulders_Inverse {
            get {
                return ResourceManager.GetString("FP_Signal_Head___Shoulders_Inverse", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Horizontal_S_R {
            get {
                return ResourceManager.GetString("FP_Signal_Horizontal_S_R", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Major_News {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Most_Active {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Most_Volatile {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Multiple_Bottom {
            get {
                return ResourceManager.GetString("FP_Signal_Multiple_Bottom", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Multiple_Top {
            get {
                return ResourceManager.GetString("FP_Signal_Multiple_Top", resourceCulture);
            }
        }
        
        internal static string FP_Signal_New_High {
            get {
                return ResourceManager.GetString("FP_Signal_New_High", resourceCulture);
            }
        }
        
        internal static string FP_Signal_New_Low {
            get {
                return ResourceManager.GetString("FP_Signal_New_Low", resourceCulture);
            }
        }
        
        internal static string FP_Signal_None__all_stocks_ {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Overbought {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Oversold {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Recent_Insider_Buying {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Recent_Insider_Selling {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_TL_Resistance {
            get {
                return ResourceManager.GetString("FP_Signal_TL_Resistance", resourceCulture);
            }
        }
        
        internal static string FP_Signal_TL_Support {
            get {
                return ResourceManager.GetString("FP_Signal_TL_Support", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Top_Gainers {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Top_Losers {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Triangle_Ascending {
            get {
                return ResourceManager.GetString("FP_Signal_Triangle_Ascending", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Triangle_Descending {
            get {
                return ResourceManager.GetString("FP_Signal_Triangle_Descending", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Unusual_Volume {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Upgrades {
            get {
                return null;
            }
        }
        
        internal static string FP_Signal_Wedge {
            get {
                return ResourceManager.GetString("FP_Signal_Wedge", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Wedge_Down {
            get {
                return ResourceManager.GetString("FP_Signal_Wedge_Down", resourceCulture);
            }
        }
        
        internal static string FP_Signal_Wedge_Up {
            get {
                return ResourceManager.GetString("FP_Signal_Wedge_Up", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_10_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_10_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_12_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_12_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_15_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_15_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_2_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_2_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_3_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_3_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_4_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_4_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_5_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_5_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_6_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_6_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_7_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_7_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_8_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_8_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Month___Over_9_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Month___Over_9_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_10_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_10_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_12_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_12_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_15_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_15_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_3_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_3_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_4_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_4_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_5_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_5_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_6_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_6_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_7_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_7_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_8_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_8_", resourceCulture);
            }
        }
        
        internal static string FP_Volatility_Week___Over_9_ {
            get {
                return ResourceManager.GetString("FP_Volatility_Week___Over_9_", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Img_Refresh1 {
            get {
                return null;
            }
        }
        
        internal static System.Drawing.Bitmap ok {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Atr14 {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Avg_Volume {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_AvgVolume {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Beta {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Change {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Company {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Country {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_CurrentRatio {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Debt_Eq {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Divident {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Earnings {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EPS_Next_5Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EPS_Next_Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EPS_Past_5Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EPS_This_Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EpsGrowthPast1Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EpsGrowthPast5Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EpsGrowthThisYear {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EPSQtrOverQtr {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_EpsThisYear {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Exchange {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Float {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Float_Short {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_From_Open {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_FwdPE {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Gap {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_GrossMargin {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_High {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_High50DaysPercentFromHigh {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_High52WeeksPercentFromHigh {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Industry {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Insider_Own {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Insider_Trans {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Inst_Own {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Inst_Trans {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Isin {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Low {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Low50DaysPercentFromLow {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Low52WeeksPercentFromLow {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_LTDebt_Eq {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_MarketCap {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_NetProfitMargin {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_No {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Open {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Oper_M {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Outstanding {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PayoutRatio {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PB {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PC {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance12Months {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance1Day {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance1Month {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance1Week {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance3Months {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Performance6Months {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PerformanceYearToDate {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PFCF {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Price {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PriceEarnings {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PriceEarningsToGrowth {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PricePrev {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_PS {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_QuickRatio {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Recom {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_RelVolume {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_ROA {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_ROE {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_ROI {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_RSI14 {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SalesGrowthPast5Y {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SalesGrowthQtyOverQty {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SalesPerShare {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SalesUsdPerShare {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Sector {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_Short_Ratio {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SMA20 {
            get {
                return null;
            }
        }
        
        internal static string ReportColumn_DisplayName_SMA200 {
            get {
                return null;
            }
        }
    }
}
