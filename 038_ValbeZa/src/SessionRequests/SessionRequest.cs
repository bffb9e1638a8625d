/*
 * Session request layered on the quote request, inheriting its quote fields and, like it, sending
 * as GET; the constructor passes the account id and order number through unchanged.
 */
namespace SessionRequests
{
    using Trading.Orders;
    using QuoteRequests;
    using Newtonsoft.Json;

    internal class SessionRequest
        : QuoteRequest
    {
        #region Properties

        public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;
        #endregion

        public SessionRequest(string accountId, string orderNumber)
            : base(accountId, orderNumber)
        {
        }

        public void ApplyQuote(QuoteRequest request, int interval)
        {
        }

        public override void Init()
        {
        }
    }
}
