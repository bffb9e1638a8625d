/*
 * Builds a news-sources request that has an empty NewsGetSourcesRequest folder and no parameters.
 */
namespace MdsApiHelper
{
    public class NewsGetSourcesRequestBuilder : RequestBuilder
    {
        public NewsGetSourcesRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetSourcesRequest);
            MdsApi.IMessageFolder getsourcesrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetSourcesRequest);
        }
    }
}
