/*
 * Carries the account numbers from a profile reply as plain strings, or an error message passed to
 * the ApiResponse base.
 */
using System.Collections.Generic;

namespace ValbeZa.Tradier.Commands
{
    public class GetUserProfileResponse : ApiResponse
    {
        public List<string> Accounts { get; set; }

        public GetUserProfileResponse()
        { }

        public GetUserProfileResponse(IApiRequest request) : base(request)
        { }

        public GetUserProfileResponse(IApiRequest request, string errorMessage)
            : base(request, errorMessage)
        { }
    }
}
