namespace ValbeZa.API
{
    /// <summary>
    /// Calculation mode setting for Pivot Line indicators
    /// (values should be compatible to ValbeZa.Library.PivotPricesCalcMethodenum constants)
    /// </summary>
    public enum HLCCalculationMode
    {
        /// <summary>
        /// Calculate Open/High/Low values from intraday data and Close from last close price
        /// </summary>
        CalcFromIntradayData,
        /// <summary>
        /// Grab Open/High/Low/Close from Daily bars
        /// </summary>
        DailyBars,
        /// <summary>
        /// Set all user defined values
        /// </summary>
        UserDefinedValues,
    }
}
