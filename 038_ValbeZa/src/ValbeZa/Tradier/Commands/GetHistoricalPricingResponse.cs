/*
 * Wraps the bars returned for a historical pricing request. GetHistoricalPricingRequest sets Data
 * to null when the reply is missing or reports an error. Otherwise it holds the bars that fall
 * inside the requested window, which may be none.
 */
namespace ValbeZa.Tradier.Commands
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;

    using ValbeZa.Plugins;

    #endregion

    public class GetHistoricalPricingResponse : ApiResponse
    {
        /// <summary>
        /// The historical data returned from the API.
        /// </summary>
        public List<Bar> Data { get; set; }

        public GetHistoricalPricingResponse() : base()
        {
        }

        public GetHistoricalPricingResponse(IApiRequest request) : base(request)
        {
        }

        public GetHistoricalPricingResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
