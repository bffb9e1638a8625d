namespace ValbeZa.OrderStream.Indicators
{
    /// <summary>
    /// Upper bounds of the order-stream indicators' parameters.
    /// </summary>
    public static class OrderStreamIndicatorOptions
    {
        public const int MaxHoursToLoad = 72;
        public const int MaxQuotesPerLevel = 100;
        public const int MaxMinVolumeSize = 100000;
    }
}
