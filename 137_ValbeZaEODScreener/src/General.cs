namespace ValbeZa.EODScreener
{
    /// <summary>
    /// Names the screener's features go by.
    /// </summary>
    internal static class General
    {
        public const string SCREENER_NAME = "EOD Screener";
    }
}
