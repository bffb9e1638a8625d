/*
 * Builds a news-categories request. Its NewsGetCategoriesRequest folder is either left empty or
 * holds both a SourceID and a LanguageID.
 */
namespace MdsApiHelper
{
    public class NewsGetCategoriesRequestBuilder : RequestBuilder
    {
        public NewsGetCategoriesRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetCategoriesRequest);
            MdsApi.IMessageFolder getcategoriesrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetCategoriesRequest);
        }

        /// <summary>
        /// Both values are added together, because no overload sets only one of them. The ints are
        /// passed through unchanged.
        /// </summary>
        public NewsGetCategoriesRequestBuilder(int iSourceId, int iLanguageId)
        {
            MakeRequest(MdsApi.MessageType.NewsGetCategoriesRequest);
            MdsApi.IMessageFolder getcategoriesrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetCategoriesRequest);
            getcategoriesrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.SourceID, iSourceId));
            getcategoriesrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.LanguageID, iLanguageId));
        }
    }
}
