namespace ValbeZa.EODScreener.Properties {
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +20% or more above Low.
        /// </summary>
        internal static string FP_20DayHighLow__20__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__20__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +20% or more below High.
        /// </summary>
        internal static string FP_20DayHighLow__20__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__20__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +30% or more above Low.
        /// </summary>
        internal static string FP_20DayHighLow__30__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__30__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +30% or more below High.
        /// </summary>
        internal static string FP_20DayHighLow__30__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__30__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +40% or more above Low.
        /// </summary>
        internal static string FP_20DayHighLow__40__or_more_above_Low_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__40__or_more_above_Low_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +40% or more below High.
        /// </summary>
        internal static string FP_20DayHighLow__40__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__40__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +5% or more above Low.
        /// </summary>
        internal static string FP_20DayHighLow__5__or_more_above_Low_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__5__or_more_above_Low_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +5% or more below High.
        /// </summary>
        internal static string FP_20DayHighLow__5__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__5__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +50% or more above Low.
        /// </summary>
        internal static string FP_20DayHighLow__50__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__50__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day High/Low, +50% or more below High.
        /// </summary>
        internal static string FP_20DayHighLow__50__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_20DayHighLow__50__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 10% or more above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_10__above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_10__above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 10% or more below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_10__below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_10__below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 20% or more above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_20__above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_20__above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 20% or more below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_20__below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_20__below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 30% or more above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_30__above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_30__above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 30% or more below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_30__below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_30__below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 40% or more above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_40__above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_40__above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 40% or more below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_40__below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_40__below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 50% or more above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_50__above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_50__above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price 50% or more below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_50__below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_50__below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price above SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_above_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price below SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_below_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price crossed SMA20.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_crossed_SMA20 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_crossed_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price crossed SMA20 above.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_crossed_SMA20_above {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_crossed_SMA20_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, Price crossed SMA20 below.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_Price_crossed_SMA20_below {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_Price_crossed_SMA20_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 above SMA200.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_above_SMA200 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_above_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 above SMA50.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_above_SMA50 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 below SMA200.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_below_SMA200 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_below_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 below SMA50.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_below_SMA50 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA200.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA200 above.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_above {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA200 below.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_below {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA200_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA50.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50 {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA50 above.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_above {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20 Day Simple Moving Average, SMA20 crossed SMA50 below.
        /// </summary>
        internal static string FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_below {
            get {
                return ResourceManager.GetString("FP_20DaySimpleMovingAverage_SMA20_crossed_SMA50_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 10% or more above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_10__above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_10__above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 10% or more below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_10__below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_10__below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 20% or more above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_20__above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_20__above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 20% or more below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_20__below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_20__below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 30% or more above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_30__above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_30__above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 30% or more below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_30__below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_30__below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 40% or more above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_40__above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_40__above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 40% or more below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_40__below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_40__below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 50% or more above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_50__above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_50__above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price 50% or more below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_50__below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_50__below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price above SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_above_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_above_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price below SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_below_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_below_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price crossed SMA50.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_crossed_SMA50 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_crossed_SMA50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price crossed SMA50 above.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_crossed_SMA50_above {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_crossed_SMA50_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, Price crossed SMA50 below.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_Price_crossed_SMA50_below {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_Price_crossed_SMA50_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 above SMA20.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_above_SMA20 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_above_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 above SMA200.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_above_SMA200 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_above_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 below SMA20.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_below_SMA20 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_below_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 below SMA200.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_below_SMA200 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_below_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA20.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA20 above.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_above {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA20 below.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_below {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA20_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA200.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200 {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA200 above.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_above {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_above", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50 Day Simple Moving Average, SMA50 crossed SMA200 below.
        /// </summary>
        internal static string FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_below {
            get {
                return ResourceManager.GetString("FP_50DaySimpleMovingAverage_SMA50_crossed_SMA200_below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +100% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__100__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__100__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +120% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__120__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__120__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +150% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__150__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__150__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +200% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__200__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__200__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +300% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__300__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__300__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +500% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__500__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__500__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +60% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__60__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__60__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +60% or more below High.
        /// </summary>
        internal static string FP_52DayHighLow__60__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__60__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +70% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__70__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__70__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +70% or more below High.
        /// </summary>
        internal static string FP_52DayHighLow__70__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__70__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +80% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__80__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__80__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +80% or more below High.
        /// </summary>
        internal static string FP_52DayHighLow__80__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__80__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +90% or more above Low.
        /// </summary>
        internal static string FP_52DayHighLow__90__or_more_above_Low {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__90__or_more_above_Low", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 52 Day High/Low, +90% or more below High.
        /// </summary>
        internal static string FP_52DayHighLow__90__or_more_below_High_ {
            get {
                return ResourceManager.GetString("FP_52DayHighLow__90__or_more_below_High_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Buy.
        /// </summary>
        internal static string FP_AnalystRecom_Buy {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Buy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Buy or better.
        /// </summary>
        internal static string FP_AnalystRecom_Buy_or_better {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Buy_or_better", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Hold.
        /// </summary>
        internal static string FP_AnalystRecom_Hold {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Hold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Sell.
        /// </summary>
        internal static string FP_AnalystRecom_Sell {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Sell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Sell or worse.
        /// </summary>
        internal static string FP_AnalystRecom_Sell_or_worse {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Sell_or_worse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Strong sell (5).
        /// </summary>
        internal static string FP_AnalystRecom_Strong_sell__5_ {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Strong_sell__5_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analyst Recom, Strong buy (1).
        /// </summary>
        internal static string FP_AnalystRecom_Strongbuy__1_ {
            get {
                return ResourceManager.GetString("FP_AnalystRecom_Strongbuy__1_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Volume, 100K to 1M.
        /// </summary>
        internal static string FP_AverageVolume__100K_to_1M {
            get {
                return ResourceManager.GetString("FP_AverageVolume__100K_to_1M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Volume, 100K to 500K.
        /// </summary>
        internal static string FP_AverageVolume__100K_to_500K {
            get {
                return ResourceManager.GetString("FP_AverageVolume__100K_to_500K", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Volume, 500K to 10M.
        /// </summary>
        internal static string FP_AverageVolume__500K_to_10M {
            get {
                return ResourceManager.GetString("FP_AverageVolume__500K_to_10M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average Volume, 500K to 1M.
        /// </summary>
        internal static string FP_AverageVolume__500K_to_1M {
            get {
                return ResourceManager.GetString("FP_AverageVolume__500K_to_1M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 0.5 to 1.
        /// </summary>
        internal static string FP_Beta__0_5_to_1 {
            get {
                return ResourceManager.GetString("FP_Beta__0_5_to_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 0.5 to 1.5.
        /// </summary>
        internal static string FP_Beta__0_5_to_1_5 {
            get {
                return ResourceManager.GetString("FP_Beta__0_5_to_1_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 0 to 0.5.
        /// </summary>
        internal static string FP_Beta__0_to_0_5 {
            get {
                return ResourceManager.GetString("FP_Beta__0_to_0_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 0 to 1.
        /// </summary>
        internal static string FP_Beta__0_to_1 {
            get {
                return ResourceManager.GetString("FP_Beta__0_to_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 1 to 1.5.
        /// </summary>
        internal static string FP_Beta__1_to_1_5 {
            get {
                return ResourceManager.GetString("FP_Beta__1_to_1_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, 1 to 2.
        /// </summary>
        internal static string FP_Beta__1_to_2 {
            get {
                return ResourceManager.GetString("FP_Beta__1_to_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, Over 0.
        /// </summary>
        internal static string FP_Beta_Over_0 {
            get {
                return ResourceManager.GetString("FP_Beta_Over_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, Over 2.5.
        /// </summary>
        internal static string FP_Beta_Over_2_5 {
            get {
                return ResourceManager.GetString("FP_Beta_Over_2_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, Under 0.
        /// </summary>
        internal static string FP_Beta_Under_0 {
            get {
                return ResourceManager.GetString("FP_Beta_Under_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Beta, Under 1.5.
        /// </summary>
        internal static string FP_Beta_Under_1_5 {
            get {
                return ResourceManager.GetString("FP_Beta_Under_1_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Doji.
        /// </summary>
        internal static string FP_Candlestick_Doji {
            get {
                return ResourceManager.GetString("FP_Candlestick_Doji", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Dragonfly Doji.
        /// </summary>
        internal static string FP_Candlestick_Dragonfly_Doji {
            get {
                return ResourceManager.GetString("FP_Candlestick_Dragonfly_Doji", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Gravestone Doji.
        /// </summary>
        internal static string FP_Candlestick_Gravestone_Doji {
            get {
                return ResourceManager.GetString("FP_Candlestick_Gravestone_Doji", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Hammer.
        /// </summary>
        internal static string FP_Candlestick_Hammer {
            get {
                return ResourceManager.GetString("FP_Candlestick_Hammer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Inverted Hammer.
        /// </summary>
        internal static string FP_Candlestick_Inverted_Hammer {
            get {
                return ResourceManager.GetString("FP_Candlestick_Inverted_Hammer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Long Lower Shadow.
        /// </summary>
        internal static string FP_Candlestick_Long_Lower_Shadow {
            get {
                return ResourceManager.GetString("FP_Candlestick_Long_Lower_Shadow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Long Upper Shadow.
        /// </summary>
        internal static string FP_Candlestick_Long_Upper_Shadow {
            get {
                return ResourceManager.GetString("FP_Candlestick_Long_Upper_Shadow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Marubozu Black.
        /// </summary>
        internal static string FP_Candlestick_Marubozu_Black {
            get {
                return ResourceManager.GetString("FP_Candlestick_Marubozu_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Marubozu White.
        /// </summary>
        internal static string FP_Candlestick_Marubozu_White {
            get {
                return ResourceManager.GetString("FP_Candlestick_Marubozu_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Spinning Top Black.
        /// </summary>
        internal static string FP_Candlestick_Spinning_Top_Black {
            get {
                return ResourceManager.GetString("FP_Candlestick_Spinning_Top_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Candlestick, Spinning Top White.
        /// </summary>
        internal static string FP_Candlestick_Spinning_Top_White {
            get {
                return ResourceManager.GetString("FP_Candlestick_Spinning_Top_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change, Down.
        /// </summary>
        internal static string FP_Change_Down {
            get {
                return ResourceManager.GetString("FP_Change_Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change, Up.
        /// </summary>
        internal static string FP_Change_Up {
            get {
                return ResourceManager.GetString("FP_Change_Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Argentina.
        /// </summary>
        internal static string FP_Country_Argentina {
            get {
                return ResourceManager.GetString("FP_Country_Argentina", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Asia.
        /// </summary>
        internal static string FP_Country_Asia {
            get {
                return ResourceManager.GetString("FP_Country_Asia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Australia.
        /// </summary>
        internal static string FP_Country_Australia {
            get {
                return ResourceManager.GetString("FP_Country_Australia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Bahamas.
        /// </summary>
        internal static string FP_Country_Bahamas {
            get {
                return ResourceManager.GetString("FP_Country_Bahamas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Belgium.
        /// </summary>
        internal static string FP_Country_Belgium {
            get {
                return ResourceManager.GetString("FP_Country_Belgium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, BeNeLux.
        /// </summary>
        internal static string FP_Country_BeNeLux {
            get {
                return ResourceManager.GetString("FP_Country_BeNeLux", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Bermuda.
        /// </summary>
        internal static string FP_Country_Bermuda {
            get {
                return ResourceManager.GetString("FP_Country_Bermuda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Brazil.
        /// </summary>
        internal static string FP_Country_Brazil {
            get {
                return ResourceManager.GetString("FP_Country_Brazil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, BRIC.
        /// </summary>
        internal static string FP_Country_BRIC {
            get {
                return ResourceManager.GetString("FP_Country_BRIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, British Virgin Islands.
        /// </summary>
        internal static string FP_Country_British_Virgin_Islands {
            get {
                return ResourceManager.GetString("FP_Country_British_Virgin_Islands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Canada.
        /// </summary>
        internal static string FP_Country_Canada {
            get {
                return ResourceManager.GetString("FP_Country_Canada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Cayman Islands.
        /// </summary>
        internal static string FP_Country_Cayman_Islands {
            get {
                return ResourceManager.GetString("FP_Country_Cayman_Islands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Channel Islands.
        /// </summary>
        internal static string FP_Country_Channel_Islands {
            get {
                return ResourceManager.GetString("FP_Country_Channel_Islands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Chile.
        /// </summary>
        internal static string FP_Country_Chile {
            get {
                return ResourceManager.GetString("FP_Country_Chile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, China.
        /// </summary>
        internal static string FP_Country_China {
            get {
                return ResourceManager.GetString("FP_Country_China", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, China &amp; Hong Kong.
        /// </summary>
        internal static string FP_Country_China___Hong_Kong {
            get {
                return ResourceManager.GetString("FP_Country_China___Hong_Kong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Colombia.
        /// </summary>
        internal static string FP_Country_Colombia {
            get {
                return ResourceManager.GetString("FP_Country_Colombia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Denmark.
        /// </summary>
        internal static string FP_Country_Denmark {
            get {
                return ResourceManager.GetString("FP_Country_Denmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Europe.
        /// </summary>
        internal static string FP_Country_Europe {
            get {
                return ResourceManager.GetString("FP_Country_Europe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Finland.
        /// </summary>
        internal static string FP_Country_Finland {
            get {
                return ResourceManager.GetString("FP_Country_Finland", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Foreign (ex-USA).
        /// </summary>
        internal static string FP_Country_Foreign__ex_USA_ {
            get {
                return ResourceManager.GetString("FP_Country_Foreign__ex_USA_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, France.
        /// </summary>
        internal static string FP_Country_France {
            get {
                return ResourceManager.GetString("FP_Country_France", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Germany.
        /// </summary>
        internal static string FP_Country_Germany {
            get {
                return ResourceManager.GetString("FP_Country_Germany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Greece.
        /// </summary>
        internal static string FP_Country_Greece {
            get {
                return ResourceManager.GetString("FP_Country_Greece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Hong Kong.
        /// </summary>
        internal static string FP_Country_Hong_Kong {
            get {
                return ResourceManager.GetString("FP_Country_Hong_Kong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Hungary.
        /// </summary>
        internal static string FP_Country_Hungary {
            get {
                return ResourceManager.GetString("FP_Country_Hungary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country, Iceland.
        /// </summary>
        internal static string FP_Country_Iceland {
            get {
                return ResourceManager.GetString("FP_Country_Iceland", resourceCulture);
            }
        }
    }
}
