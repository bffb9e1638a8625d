/*
 * Holds quote-feed state: the latest level-1 quote in a writable public field, next to a DOM
 * handler fixed once constructed.
 */
using ValbeZa.Helper.Handlers;
using ValbeZa.Plugins;

namespace Plugins.QuoteFeed
{
    internal sealed class QuoteFeedState
    {
        /// <summary>
        /// Any holder of this state can overwrite the last quote directly.
        /// </summary>
        public ValbeZa.Plugins.Level1Quote LastQuote;

        public readonly DatafeedDomHandler DomHandler;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public IInstrument GetInstrument()
        {
            return null;
        }
    }
}
