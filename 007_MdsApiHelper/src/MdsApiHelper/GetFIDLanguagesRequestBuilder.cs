/*
 * Builds a field-languages request that has only a message type and no body folder.
 */
namespace MdsApiHelper
{
    public class GetFIDLanguagesRequestBuilder : RequestBuilder
    {
        public GetFIDLanguagesRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.GetFIDLanguagesRequest);
        }
    }
}
