/*
 * Result type for the option-expirations request, holding a list of dates. Its three constructors
 * pass their arguments to ApiResponse: none, the originating request, or the request plus an error
 * message.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using ValbeZa.Tradier.Commands.DTOs;

namespace ValbeZa.Tradier.Commands.Market.Options
{
    public class GetOptionExpirationsResponse : ApiResponse
    {
        #region Private Variables
        private readonly List<DateTime> _expirations;
        #endregion Private Variables

        #region Public Properties
        /// <summary>
        /// Returns the stored list itself, not a copy, so callers share the same instance.
        /// </summary>
        public List<DateTime> Expirations => _expirations;
        #endregion Public Properties

        #region Constructors
        public GetOptionExpirationsResponse()
        {
        }
        public GetOptionExpirationsResponse(IApiRequest request) : base(request)
        {
        }
        public GetOptionExpirationsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
        #endregion Constructors
    }
}
