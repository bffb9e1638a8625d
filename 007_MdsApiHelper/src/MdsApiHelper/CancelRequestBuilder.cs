/*
 * Builds a cancel request. Its CancelRequest folder carries, as RequestID, the id of the earlier
 * request to be cancelled, not the id of this message.
 */
namespace MdsApiHelper
{
    public class CancelRequestBuilder : RequestBuilder
    {
        public CancelRequestBuilder(int cancelledReqID)
        {
            MakeRequest(MdsApi.MessageType.CancelRequest);

            MdsApi.IMessageFolder cancelFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.CancelRequest);
            cancelFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.RequestID, cancelledReqID));
        }
    }
}
