namespace ValbeZa.LMAX
{
    /// <summary>The values the connection's parameters take.</summary>
    internal static class DfParameterValue
    {
        public enum ApiType { NetApi, RestApi }
    }
}
