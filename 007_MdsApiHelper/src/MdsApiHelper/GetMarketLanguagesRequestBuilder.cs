/*
 * Builds a market-languages request that carries only the request and user ids passed to
 * MakeRequest.
 */
namespace MdsApiHelper
{
    public class GetMarketLanguagesRequestBuilder : RequestBuilder
    {
        public GetMarketLanguagesRequestBuilder(int reqID, int userID)
        {
            MakeRequest(MdsApi.MessageType.GetMarketLanguagesRequest, reqID, userID);
        }
    }
}
