namespace ValbeZa.Plugins.ZendaRia.MimeTypes.ValbeZa
{
    /// <summary>
    /// The application's own contents shared on ZendaRia: a chart's analysis (its drawings), a trading set-up
    /// (the orders of a trade) and a signal.
    /// </summary>
    public static class ZendaRiaMimeValbeZa
    {
        public static readonly ZendaRiaMimeType Analysis = new Content("analysis");

        public static readonly ZendaRiaMimeType TradingPlusPlus = new Content("trading_setup");

        public static readonly ZendaRiaMimeType Signal = new Content("signal");

        private sealed class Content : ZendaRiaMimeValbeZaType
        {
            private readonly string _name;

            public Content(string name)
            {
                _name = name;
            }

            public override string Name => _name;
        }
    }
}
