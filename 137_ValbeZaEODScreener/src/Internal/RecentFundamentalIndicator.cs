namespace ValbeZa.Internal.Net.API.Client.V1
{
    /// <summary>
    /// One recent fundamental value of a symbol, by the indicator's name.
    /// </summary>
    public class RecentFundamentalIndicator
    {
        public string Symbol { get; set; }

        public string Name { get; set; }

        public double Value { get; set; }
    }
}
