/*
 * Carries a market-events reply whose events are held as a factory instead of a list, so they
 * exist only when the factory is called and enumerated.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Tradier.Commands;

namespace MarketData.Responses
{
    internal class LazyMarketEventsResponse : ApiResponse
    {
        private Func<IEnumerable<GetMarketEventsResponse>> eventsFactory;

        public LazyMarketEventsResponse()
        {
        }

        public LazyMarketEventsResponse(IApiRequest request) : base(request)
        {
        }

        public LazyMarketEventsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }

        public Func<IEnumerable<GetMarketEventsResponse>> GetEventsFactory()
        {
            // Null until SetEventsFactory is called; none of the constructors sets it.
            return eventsFactory;
        }

        public void SetEventsFactory(Func<IEnumerable<GetMarketEventsResponse>> factory)
        {
            eventsFactory = factory;
        }
    }
}
