namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Fixed values of the zalveTro shop service.
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// The shop's id of this program's store.
        /// </summary>
        public const int zalveTroTradeStationId = 1;
    }
}
