/*
 * Carries the accounts built from a balances reply, or an error message passed to the ApiResponse
 * base when the request fails.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands
{
    public class GetUserBalancesResponse : ApiResponse
    {
        public List<DatafeedAccount> Accounts { get; set; }

        public GetUserBalancesResponse()
        { }

        public GetUserBalancesResponse(IApiRequest request) : base(request)
        { }

        public GetUserBalancesResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        { }
    }
}
