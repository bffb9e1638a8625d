/*
 * An order reply whose OrderId holds the returned id; the constructors only pass the request and
 * any error text to ApiResponse.
 */
namespace ValbeZa.Tradier.Commands
{
    public class SendOrderResponse : ApiResponse
    {
        public string OrderId { get; set; }

        public SendOrderResponse()
        {
        }

        public SendOrderResponse(IApiRequest request) : base(request)
        {
        }

        public SendOrderResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
