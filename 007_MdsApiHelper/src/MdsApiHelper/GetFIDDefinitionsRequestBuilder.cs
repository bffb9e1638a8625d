/*
 * Builds a request for field definitions in one language. After the message type is set, langID is
 * placed as LanguageID in a GetFIDDefinitionsRequest folder.
 */
namespace MdsApiHelper
{
    public class GetFIDDefinitionsRequestBuilder : RequestBuilder
    {
        public GetFIDDefinitionsRequestBuilder(int langID)
        {
            MakeRequest(MdsApi.MessageType.GetFIDDefinitionsRequest);

            MdsApi.IMessageFolder getFIDDefsReqFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.GetFIDDefinitionsRequest);

            getFIDDefsReqFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.LanguageID, langID));
        }
    }
}
