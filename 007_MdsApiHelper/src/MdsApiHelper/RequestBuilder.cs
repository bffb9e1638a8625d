namespace MdsApiHelper
{
    /// <summary>
    /// Base of the request builders: the message being built, with its Header folder (message type and
    /// request id).
    /// </summary>
    public abstract class RequestBuilder
    {
        private static int _lastRequestId;

        protected MdsApi.IMessage m_Message;

        /// <summary>The id written in the request's header; a response carries it back.</summary>
        public int RequestID { get; private set; }

        public MdsApi.IMessage Message => m_Message;

        protected void MakeRequest(MdsApi.MessageType type)
        {
            m_Message = MdsApi.IMessage.New();
            RequestID = System.Threading.Interlocked.Increment(ref _lastRequestId);
            MdsApi.IMessageFolder header = m_Message.CreateFolder(MdsApi.MessageFolderName.Header);
            header.AddItem(new MdsApi.MessageItem(MdsApi.FID.MessageType, (int)type));
            header.AddItem(new MdsApi.MessageItem(MdsApi.FID.RequestID, RequestID));
        }

        /// <summary>The form that takes the caller's request id and adds the user id to the header.</summary>
        protected void MakeRequest(MdsApi.MessageType type, int reqID, int userID)
        {
            m_Message = MdsApi.IMessage.New();
            RequestID = reqID;
            MdsApi.IMessageFolder header = m_Message.CreateFolder(MdsApi.MessageFolderName.Header);
            header.AddItem(new MdsApi.MessageItem(MdsApi.FID.MessageType, (int)type));
            header.AddItem(new MdsApi.MessageItem(MdsApi.FID.RequestID, reqID));
            header.AddItem(new MdsApi.MessageItem(MdsApi.FID.UserID, userID));
        }

        public MdsApi.IMessageFolder GetFolder(MdsApi.MessageFolderName name) => m_Message?.GetFolder(name);
    }

    /// <summary>Base of the history request builders: the HistoryRequest folder with the symbol and the compression kind.</summary>
    public abstract class HistoryRequestBuilder : RequestBuilder
    {
        private MdsApi.IMessageFolder MakeHistoryRequest(MdsApi.HistoryCompression compression)
        {
            MakeRequest(MdsApi.MessageType.HistoryRequest);
            MdsApi.IMessageFolder historyRequest = m_Message.CreateFolder(MdsApi.MessageFolderName.HistoryRequest);
            historyRequest.AddItem(new MdsApi.MessageItem(MdsApi.FID.Compression, (int)compression));
            return historyRequest.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
        }

        protected void MakeHistoryRequest(string uniqueSymbolName, MdsApi.HistoryCompression compression)
        {
            MakeHistoryRequest(compression).AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueSymbolName, uniqueSymbolName));
        }

        protected void MakeHistoryRequest(int symbolID, MdsApi.HistoryCompression compression)
        {
            MakeHistoryRequest(compression).AddItem(new MdsApi.MessageItem(MdsApi.FID.SymbolID, symbolID));
        }

        protected void MakeHistoryRequest(ContinuationContractBlockBuilder pContinContrBlock, MdsApi.HistoryCompression compression)
        {
            MakeHistoryRequest(compression).AddChild(pContinContrBlock.GetFolder(MdsApi.MessageFolderName.ContinuationContractDescriptor));
        }

        protected void MakeHistoryRequest(string sRootSymbolID, int rollingFOffset, MdsApi.HistoryCompression compression)
        {
            MdsApi.IMessageFolder rollingForwardSymbol = MakeHistoryRequest(compression).CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
            rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueRootSymbolName, sRootSymbolID));
            rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
        }

        protected void MakeHistoryRequest(int sRootSymbolID, int rollingFOffset, MdsApi.HistoryCompression compression)
        {
            MdsApi.IMessageFolder rollingForwardSymbol = MakeHistoryRequest(compression).CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
            rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RootSymbolID, sRootSymbolID));
            rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
        }
    }

    /// <summary>Builds the ContinuationContractDescriptor folder that names a continuation contract by its root symbol.</summary>
    public class ContinuationContractBlockBuilder
    {
        private readonly MdsApi.IMessageFolder _descriptor = MdsApi.IMessageFolder.New(MdsApi.MessageFolderName.ContinuationContractDescriptor);

        public ContinuationContractBlockBuilder(string uniqueRootSymbolName)
        {
            _descriptor.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueRootSymbolName, uniqueRootSymbolName));
        }

        public MdsApi.IMessageFolder GetFolder(MdsApi.MessageFolderName name) => name == _descriptor.Name ? _descriptor : null;
    }
}
