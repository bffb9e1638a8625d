/*
 * Builds a GET request for account events and turns its raw reply into a response whose event list
 * is produced only on demand. ParseResponse stores a factory over the raw reply, and YieldEvents
 * maps each raw event to a GetMarketEventsResponse when that factory's sequence is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography;
using System.Web;
using ValbeZa.Tradier;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Codes;
using ApiRequests;
using MarketData.Responses;

namespace MarketData.Events
{
    internal class MarketEventsRequest : ApiRequestBase<LazyMarketEventsResponse>
    {
        readonly List<string> Tags = new List<string>();

        public override HttpMethod Method => HttpMethod.Get;
        public override EndpointType EndpointType => EndpointType.Inherit;
        public override RequestKind Kind => RequestKind.MarketData;
        /// <summary>
        /// The route ends with the "events" segment directly after the account id.
        /// </summary>
        public override string Route => $"/accounts/{AccountId}/events";

        public List<string> GetEventTypes()
        {
            // Returns the list itself, not a copy, so changes the caller makes show up in this
            // request.
            return Tags;
        }

        public override void Init()
        {
  
        }

        protected override LazyMarketEventsResponse ParseResponse(RawResponse rawResponse)
        {

            var ret = new LazyMarketEventsResponse(this);
            // The lambda captures rawResponse, so the raw reply stays alive as long as the
            // response holds the factory; nothing is read from it here.
            ret.SetEventsFactory(() => YieldEvents(rawResponse));

            return ret;
        }

        IEnumerable<GetMarketEventsResponse> YieldEvents(RawResponse rawResponse)
        {
            // Deferred: this loop runs only when the sequence is enumerated, and every enumeration
            // builds new response objects.
            foreach (var evt in rawResponse.Response.events)
            {
                yield return new GetMarketEventsResponse
                {
                    Type = evt.type,
                    Date = evt.date,
                    Quantity = evt.quantity,
                    Amount = evt.amount,
                    Commission = evt.commission,
                    Price = evt.price,
                    Symbol = evt.symbol,                  
                };
            }
        }
        
        
    }
}
