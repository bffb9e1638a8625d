namespace ValbeZa.zalveTro
{
    /// <summary>
    /// The unit a cache expiry's span is given in.
    /// </summary>
    public enum CacheExpirySpanType
    {
        Minutes
    }
}
