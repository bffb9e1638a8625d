/// <summary>
/// Holds the last level 1 quote and the market depth handler of a datafeed instrument.
/// </summary>
internal sealed class Level1QuoteHolder
{
    #region Properties
    public ValbeZa.Plugins.IInstrument GetInstrument()
    {
        return null;
    }

    /// <summary>
    /// Created once with the holder; being readonly, callers keep the same handler for its whole
    /// lifetime.
    /// </summary>
    public readonly ValbeZa.Helper.Handlers.DatafeedDomHandler DomHandler = new ValbeZa.Helper.Handlers.DatafeedDomHandler();

    /// <summary>
    /// Holds whichever quote was assigned last; each assignment replaces it.
    /// </summary>
    public ValbeZa.Plugins.Level1Quote LastQuote;

    #endregion
}
