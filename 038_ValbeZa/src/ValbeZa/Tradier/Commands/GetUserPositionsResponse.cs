/*
 * Carries the positions read from the user's positions reply, or an error message handed to the
 * ApiResponse base on failure.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands
{
    public partial class GetUserPositionsResponse : ApiResponse
    {
        public List<DatafeedPosition> Positions { get; set; }

        public GetUserPositionsResponse()
        { }

        public GetUserPositionsResponse(IApiRequest request) : base(request)
        { }

        public GetUserPositionsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        { }
    }
}
