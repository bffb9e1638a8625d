/*
 * Pairs one instrument with a TaskCompletionSource for its option chain request.
 * OptionChainDatafeed keeps the context among its pending requests, cancels it through the
 * caller's token and removes it once the task ends.
 */
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.IQ
{
    public class GetOptionChainParamsContext
    {
        private readonly TaskCompletionSource< GetOptionChainParamsResult
		        > completionSource;
        private readonly IInstrument instrument;

        public TaskCompletionSource< GetOptionChainParamsResult
		        > CompletionSource => completionSource;

        public IInstrument Instrument => instrument;

        public GetOptionChainParamsContext( IInstrument instrument )
        {
            completionSource = new TaskCompletionSource<
		            GetOptionChainParamsResult
	            >();
            this.instrument = instrument;
        }
    }
}
