/*
 * Builds a request to convert a symbol to rolling-forward form. The message type is set first,
 * then a folder of the same name receives the symbol's UniqueSymbolName.
 */
namespace MdsApiHelper
{
    public class ConvertToRollingForwardSymbolBuilder : RequestBuilder
    {
        public ConvertToRollingForwardSymbolBuilder(string uniqueSymbolName)
        {
            MakeRequest(MdsApi.MessageType.ConvertToRollingForwardSymbolRequest);
            MdsApi.IMessageFolder convertRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.ConvertToRollingForwardSymbolRequest);
            convertRequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueSymbolName, uniqueSymbolName));
        }
    }
}
