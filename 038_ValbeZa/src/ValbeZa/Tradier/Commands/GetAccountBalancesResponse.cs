/*
 * Holds the result of an account balance request: the Account property carries a DatafeedAccount,
 * and the three constructors forward nothing, the originating request, or the request plus an
 * error message to ApiResponse.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier.Commands
{
    public class GetAccountBalancesResponse : ApiResponse
    {
        /// <summary>
        /// The DatafeedAccount this class represents
        /// </summary>
        public DatafeedAccount Account { get; set; }

        public GetAccountBalancesResponse() : base()
        {
        }

        public GetAccountBalancesResponse(IApiRequest request) : base(request)
        {
        }

        public GetAccountBalancesResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
