/*
 * Result type for the option strike-prices request, holding a list of double strikes. Its three
 * constructors pass their arguments to ApiResponse: none, the originating request, or the request
 * plus an error message.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

using ValbeZa.Tradier.Commands.DTOs;

namespace ValbeZa.Tradier.Commands.Market.Options
{
    public class GetOptionStrikePricesResponse : ApiResponse
    {
        #region Private Variables
        private readonly List<double> _strikes;

        #endregion Private Variables

        #region Public Properties
        /// <summary>
        /// Returns the stored list itself, not a copy, so callers share the same instance.
        /// </summary>
        public List<double> Strikes => _strikes;
        #endregion Public Properties

        #region Constructors
        public GetOptionStrikePricesResponse()
        {
        }

        public GetOptionStrikePricesResponse(IApiRequest request) : base(request)
        {
        }

        public GetOptionStrikePricesResponse(IApiRequest request, string errorMessage) 
            : base(request, errorMessage)
        {
        }
        #endregion Constructors
    }
}
