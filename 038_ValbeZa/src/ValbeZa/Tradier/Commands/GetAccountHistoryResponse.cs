/*
 * Carries the orders rebuilt from an account's trade history, or an error message passed to the
 * ApiResponse base when parsing fails.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands
{
    public class GetAccountHistoryResponse : ApiResponse
    {
     
        public List<RecoveredOrder> Orders { get; set; }

        public GetAccountHistoryResponse()
        { }

        public GetAccountHistoryResponse(IApiRequest request) : base(request)
        { }

        public GetAccountHistoryResponse(IApiRequest request, string errorMessage)
            : base(request, errorMessage)
        { }
    }
}
