namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// An instrument of the trader challenge's service, named by its ticker; the symbol is the ticker with the
    /// connection's symbol extension appended.
    /// </summary>
    public class TraderChallengeInstrument : Instrument
    {
        public TraderChallengeInstrument(string ticker, string symbolExtension = null)
            : base(null)
        {
            Symbol = ticker + symbolExtension;
            Name = ticker;
        }
    }
}
