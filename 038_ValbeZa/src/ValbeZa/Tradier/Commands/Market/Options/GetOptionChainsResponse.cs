/*
 * Answer type for option chain requests. It adds no data of its own and carries only what its
 * constructors pass to the ApiResponse base.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands.Market.Options
{
    public class GetOptionChainsResponse : ApiResponse
    {
        public GetOptionChainsResponse()
        {
        }

        public GetOptionChainsResponse(IApiRequest request) : base(request)
        {
        }

        public GetOptionChainsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
