/*
 * Holds the parameters for a market-data request that asks for option strike prices: an underlying
 * symbol and an expiration date, each read and written through a get/set method pair. Parsing
 * passes the raw response to the base class's generic ParseResponse, typed as
 * GetOptionStrikePricesResponse.
 */
using System;

using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Commands.Market.Options;

using ApiRequests;

namespace Tradier.Requests.Strikes
{
    internal class OptionStrikePricesRequest : ApiRequestBase<GetOptionStrikePricesResponse>
    {
        #region Private Variables
        private string m_symbol;
        /// <summary>
        /// Until SetExpirationDate is called, this holds default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_expiration;
        #endregion


        #region Public Properties
        public override string Route => null;

        public override RequestKind Kind => RequestKind.MarketData;

        public string GetUnderlyingSymbol()
        {
            return m_symbol;
        }

        public void SetUnderlyingSymbol(string value)
        {
            m_symbol = value;
        }

        public DateTime GetExpirationDate()
        {
            return m_expiration;
        }

        public void SetExpirationDate(DateTime value)
        {
            m_expiration = value;
        }
        #endregion Public Properties

        public override void Init()
        {
            base.Init();
        }

        #region Overrides
        protected override GetOptionStrikePricesResponse ParseResponse(RawResponse response)
        {
            return ParseResponse<GetOptionStrikePricesResponse>(response);
        }
        #endregion Overrides
    }
}
