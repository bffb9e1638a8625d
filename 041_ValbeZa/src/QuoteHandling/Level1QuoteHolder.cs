/*
 * Partial holder pairing a level-1 quote with the DOM handler that supplies its instrument.
 */
using ValbeZa.API;
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;

namespace QuoteHandling
{
   internal sealed partial class Level1QuoteHolder
   {
      public Level1Quote quote;

      public readonly DatafeedDomHandler domHandler;

      public IInstrument GetInstrument() => this.domHandler.Instrument;
   }
}
