namespace ValbeZa.Servers
{
    /// <summary>
    /// The service endpoints' names, as the client configuration and the web host name them.
    /// </summary>
    public static class ConfigurationStringsEndpoint
    {
        public const string InstrumentsName = "ValbeZaInstrumentsService";
        public const string DatafeedsExtentions = "ValbeZaDatafeedsExtentionsService";

        /// <summary>
        /// {0} is the host, {1} the endpoint's name.
        /// </summary>
        public const string UrlSchemaSpecific = "http://{0}/v2.0/ValbeZaWebHost.svc/{1}";
    }
}
