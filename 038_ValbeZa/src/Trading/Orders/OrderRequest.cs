using System.Net.Http;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Commands;
using ValbeZa.Tradier.Codes;
using ApiRequests;

namespace Trading.Orders
{
    internal class OrderRequest : ApiRequestBase<SendOrderResponse>
    {
        
        public string AccountId { get; set; }
        public string OrderNumber { get; set; }

        /// <summary>
        /// Both parts go into the path unescaped, so the values must already be valid path
        /// segments.
        /// </summary>
        public override string Route => $"/accounts/{AccountId}/orders/{OrderNumber}";
        public override RequestKind Kind => RequestKind.Trade;
        public override HttpMethod Method => HttpMethod.Post;

        public OrderRequest(string accountId, string orderNumber)
        {
            // Calling ToString on a string returns the same value, but it throws
            // NullReferenceException when either argument is null.
            AccountId = accountId.ToString();
            OrderNumber = orderNumber.ToString();
        }


        public override void Init()
        {
            // Writes the request type and account to static SetupForm fields, so the last request
            // to run Init determines those values.
            SetupForm.class_ = GetType();
            SetupForm.account_id = AccountId;
         

        }
        protected override SendOrderResponse ParseResponse(RawResponse rawResponse)
        {
            // OrderId becomes null when the response has no order or the order has no id, and no
            // exception is thrown; a fault reply carries its message.
            var ret = new SendOrderResponse(this);
            if (ParseResponseForError(ret, rawResponse.Content))
                return ret;
            ret.OrderId = (string)rawResponse.Response?.order?.id;

            return ret;
        }
    }
}
