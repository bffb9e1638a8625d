/*
 * Builds a news-article request. The constructor creates the NewsGetArticleRequest folder with an
 * empty Articles child, and each AddArticle call appends one ArticleID item. For example,
 * AddArticle(5).AddArticle(9) leaves two ids in Articles.
 */
namespace MdsApiHelper
{
    public class NewsGetArticleRequestBuilder : RequestBuilder
    {
        public NewsGetArticleRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetArticleRequest);
            MdsApi.IMessageFolder getarticlerequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetArticleRequest);
            getarticlerequestFolder.CreateChild(MdsApi.MessageFolderName.Articles);
        }

        public NewsGetArticleRequestBuilder AddArticle(int iArticleId)
        {
            MdsApi.IMessageFolder getarticlerequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetArticleRequest);
            if (getarticlerequestFolder != null)
            {
                MdsApi.IMessageFolder articles = getarticlerequestFolder.GetFolder(MdsApi.MessageFolderName.Articles);
                // The Articles child is recreated only if the lookup fails. Normally the child
                // made in the constructor is reused.
                if (articles == null)
                    articles = getarticlerequestFolder.CreateChild(MdsApi.MessageFolderName.Articles);
                if (articles != null)
                    articles.AddItem(new MdsApi.MessageItem(MdsApi.FID.ArticleID, iArticleId));
            }
            return this;
        }
    }
}
