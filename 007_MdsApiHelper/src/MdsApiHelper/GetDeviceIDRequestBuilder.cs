/*
 * Builds a device-id request that carries only the request and user ids passed to MakeRequest.
 */
namespace MdsApiHelper
{
    public class GetDeviceIDRequestBuilder : RequestBuilder
    {
        public GetDeviceIDRequestBuilder(int reqID, int userID)
        {
            MakeRequest(MdsApi.MessageType.GetDeviceIDRequest, reqID, userID);
        }
    }
}
