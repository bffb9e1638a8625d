using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValbeZa.Plugins;
using ValbeZa.Tradier.Codes;
using Trading.Orders;

namespace Trading.Requests
{
    internal class CancelOrderRequest : OrderRequest
    { 
        /// <summary>
        /// The cancel uses DELETE on the route of an existing order, which it gets from OrderRequest.
        /// </summary>
        public override HttpMethod Method => HttpMethod.Delete;


        public CancelOrderRequest(string accountId, string orderNumber) : base(accountId, orderNumber)
        {

        }
    }
}
