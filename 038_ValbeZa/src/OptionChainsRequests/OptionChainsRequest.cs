/*
 * Requests the option chain for one underlying symbol and expiration, but parsing always answers
 * with an error saying options are unsupported.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Commands.Market.Options;
using ApiRequests;

namespace OptionChainsRequests
{
    class OptionChainsRequest : ApiRequestBase<GetOptionChainsResponse>
    {
        private string underlyingSymbol;

        private DateTime expirationDate;

        public override string Route { get { return "markets/options/chains"; } }

        public override RequestKind Kind { get { return RequestKind.MarketData; } }

        public string GetUnderlyingSymbol()
        {
            return underlyingSymbol;
        }

        public void SetUnderlyingSymbol(string symbol)
        {
            underlyingSymbol = symbol;
        }

        public DateTime GetExpirationDate()
        {
            return expirationDate;
        }

        public void SetExpirationDate(DateTime date)
        {
            expirationDate = date;
        }

        /// <summary>
        /// Init reads the fields when it is called, so both setters must run first. An unset symbol
        /// concatenates as empty, and the expiration is written as a four-digit year, month and day
        /// joined by hyphens.
        /// </summary>
        public override void Init()
        {
            ExtraParams = "symbol=" + underlyingSymbol;
            ExtraParams += "&expiration=" + expirationDate.ToString("yyyy-MM-dd");
            RootElement = String.Empty;
        }

        protected override GetOptionChainsResponse ParseResponse(RawResponse a)
        {
            // Status and body are ignored.
            return new GetOptionChainsResponse(a.Request, "Options are not supported by Tradier DataFeed");
        }
    }
}
