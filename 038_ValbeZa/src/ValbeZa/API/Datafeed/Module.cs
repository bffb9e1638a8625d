namespace ValbeZa.API.Datafeed
{
    /// <summary>
    /// The datafeed's name and plug-in type (its manager's Id, as DatafeedsHelper.TradierId knows it).
    /// </summary>
    internal static class Module
    {
        public const string ValbeZaDatafeedName = "Tradier";

        public const string ValbeZaDatafeedType = "B8ED273E-249D-4419-97C2-19144C608558";
    }
}
