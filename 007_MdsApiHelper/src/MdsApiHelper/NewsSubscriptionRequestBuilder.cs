/*
 * Builds a news subscription request. Its folder always holds the action as an integer plus the
 * GetArticle and GetISINsSeparately flags. The flags default to false and are sent even when
 * false.
 */
using System;

namespace MdsApiHelper
{
    public class NewsSubscriptionRequestBuilder : RequestBuilder
    {
        public NewsSubscriptionRequestBuilder(MdsApi.SubscriptionAction action, bool getArticle = false, bool GetISINsSeparately = false)
        {
            MakeRequest(MdsApi.MessageType.NewsSubscriptionRequest);

            MdsApi.IMessageFolder newssubscrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsSubscriptionRequest);
            newssubscrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Action, (int)action));
            newssubscrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.GetArticle, getArticle));
            newssubscrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.GetISINsSeparately, GetISINsSeparately));
        }
    }
}
