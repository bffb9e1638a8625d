/*
 * Holds the parameters for a market-data request that asks for option expiration dates: an
 * underlying symbol and a boolean flag, each read and written through a get/set method pair.
 * Parsing passes the raw response to the base class's generic ParseResponse, typed as
 * GetOptionExpirationsResponse.
 */
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Commands.Market.Options;

using ApiRequests;

namespace Tradier.Requests.Expirations
{
    internal class OptionExpirationsRequest : ApiRequestBase<GetOptionExpirationsResponse>
    {
        #region Private Variables
        private string m_symbol;
        /// <summary>
        /// Starts true, so the flag stays on unless SetIncludeExpired(false) is called.
        /// GetIncludeExpired and SetIncludeExpired read and write this field.
        /// </summary>
        private bool m_includeAllRoots = true;
        #endregion

        #region Public Properties
        /// <summary>
        /// Returns null rather than a path string.
        /// </summary>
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

        public bool GetIncludeExpired()
        {
            return m_includeAllRoots;
        }

        public void SetIncludeExpired(bool value)
        {
            m_includeAllRoots = value;
        }
        #endregion Public Properties

        public override void Init()
        {
            base.Init();
        }

        #region Overrides
        protected override GetOptionExpirationsResponse ParseResponse(RawResponse response)
        {            
            return ParseResponse<GetOptionExpirationsResponse>(response);
        }
        #endregion Overrides
    }
}
