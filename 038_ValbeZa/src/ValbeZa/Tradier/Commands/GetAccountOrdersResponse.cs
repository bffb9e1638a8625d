/*
 * Carries the orders read from an account orders reply: AccountOrdersRequest leaves Orders null on
 * a missing or error reply, and an empty list when no orders exist.
 */
using System.Collections.Generic;
using ValbeZa.Tradier.Entities;

namespace ValbeZa.Tradier.Commands
{
    public class GetAccountOrdersResponse : ApiResponse
    {
        public List<TOrder> Orders { get; set; }
        public GetAccountOrdersResponse() : base()
        {
        }

        public GetAccountOrdersResponse(IApiRequest request) : base(request)
        {
        }

        public GetAccountOrdersResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
