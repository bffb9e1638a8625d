namespace ValbeZa.Plugins
{
    /// <summary>
    /// The trader challenge connection's parameters, each kept under its own name.
    /// </summary>
    public partial class DatafeedConnectParameters
    {
        /// <summary>The challenge service's Socket.IO address.</summary>
        public string SignalrUrl => GetAsString(nameof(SignalrUrl));

        /// <summary>The challenge service's REST address.</summary>
        public string TyRestUrl => GetAsString(nameof(TyRestUrl));

        /// <summary>The stored login (encrypted, as the user store keeps it) this connection uses.</summary>
        public string Username => GetAsString(nameof(Username));

        /// <summary>The account group of the service the connection trades in (e.g. live or demo).</summary>
        public string Environment => GetAsString(nameof(Environment));

        /// <summary>Appended to the service's tickers to make the program's symbols.</summary>
        public string SymbolExtension => GetAsString(nameof(SymbolExtension));
    }
}
