/*
 * Carries the positions read from an account positions reply: AccountPositionsRequest leaves
 * Positions null on a missing or error reply, and an empty list when no positions exist.
 */
using System.Collections.Generic;

using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands
{
    public class GetAccountPositionsResponse : ApiResponse
    {
        public List<DatafeedPosition> Positions { get; set; }
        public GetAccountPositionsResponse() : base()
        {
        }

        public GetAccountPositionsResponse(IApiRequest request) : base(request)
        {
        }

        public GetAccountPositionsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
