namespace ValbeZa.Servers
{
    /// <summary>
    /// Command-line names for the server settings: "-p ValbeZaServer=host[:port]" points the service clients at another host.
    /// </summary>
    public static class ConfigurationStrings
    {
        public const string CommandLineParamValbeZaServer = "ValbeZaServer";
    }
}
