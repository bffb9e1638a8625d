/*
 * Builds a news-languages request that has an empty NewsGetLanguagesRequest folder and no
 * parameters.
 */
namespace MdsApiHelper
{
    public class NewsGetLanguagesRequestBuilder : RequestBuilder
    {
        public NewsGetLanguagesRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetLanguagesRequest);
            MdsApi.IMessageFolder getlangsrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetLanguagesRequest);
        }
    }
}
