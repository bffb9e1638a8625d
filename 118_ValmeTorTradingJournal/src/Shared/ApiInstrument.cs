namespace ValbeZa.API
{
    /// <summary>
    /// The instruments as the scripting API names them: looked up by symbol in the running core's
    /// instrument manager.
    /// </summary>
    internal static class Instrument
    {
        public static ValbeZa.Plugins.Instrument GetBySymbol(string symbol)
        {
            var instrumentManager = ValbeZa.Plugins.CoreInstanse.Current?.InstrumentManager;
            return instrumentManager != null ? instrumentManager.GetInstrument(symbol) : null;
        }
    }
}
