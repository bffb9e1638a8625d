/*
 * Exposes an instrument's COT symbol, exchange and file, plus a list of AT symbols.
 */
namespace ValbeZa.Plugins
{
    using System.Collections.Generic;

    public interface ICotInstrument
    {
        string COTSymbol { get; }

        string COTExchange { get; }

        string COTFile { get; }

        List<string> ATSymbols { get; }
    }
}
