/*
 * Builds a quote request for a single symbol. Each constructor sets the QuoteRequest type and
 * creates a QuoteRequest folder with a SymbolIdentification child. It then identifies the symbol
 * in that child in one of five forms: a continuation-contract descriptor taken from another
 * builder, a unique name, a numeric id, or a rolling-forward root given as a name or an id with an
 * offset. SetDelay and AddFieldFilter look the QuoteRequest folder up again, add to it and return
 * the builder for chaining.
 */
namespace MdsApiHelper
{
    public class QuoteRequestBuilder : RequestBuilder
    {
        public QuoteRequestBuilder(ContinuationContractBlockBuilder pContinuationContractBlock)
        {
            MakeRequest(MdsApi.MessageType.QuoteRequest);

            MdsApi.IMessageFolder quoteRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuoteRequest);
            MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
         
            // The descriptor folder comes from the block builder and is attached under
            // SymbolIdentification rather than rebuilt here.
            MdsApi.IMessageFolder pContinContrDescr = pContinuationContractBlock.GetFolder(MdsApi.MessageFolderName.ContinuationContractDescriptor);
            symbolIdentification.AddChild(pContinContrDescr);
        }

        public QuoteRequestBuilder(string uniqueSymbolName)
        {
            MakeRequest(MdsApi.MessageType.QuoteRequest);

            MdsApi.IMessageFolder quoteRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuoteRequest);
            MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            // The name is added as UniqueSymbolName, while the int overload below adds SymbolID
            // instead.
            symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueSymbolName, uniqueSymbolName));        
        }

        public QuoteRequestBuilder(int symbolID)
        {
            MakeRequest(MdsApi.MessageType.QuoteRequest);

            MdsApi.IMessageFolder quoteRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuoteRequest);
            MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
            symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.SymbolID, symbolID));
        }

        public QuoteRequestBuilder(string sRootSymbolID, int rollingFOffset)
        {
            MakeRequest(MdsApi.MessageType.QuoteRequest);

            MdsApi.IMessageFolder quoteRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuoteRequest);
            // SymbolIdentification must exist before AddRollingForward runs. That method finds it
            // with GetFolder and adds nothing if it is missing.
            MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);

            AddRollingForward(sRootSymbolID, rollingFOffset);
        }

        public QuoteRequestBuilder(int sRootSymbolID, int rollingFOffset)
        {
            MakeRequest(MdsApi.MessageType.QuoteRequest);

            MdsApi.IMessageFolder quoteRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuoteRequest);
            // As with the string root, creating this child first lets AddRollingForward find it.
            MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);

            AddRollingForward(sRootSymbolID, rollingFOffset);
        }

        /// <summary>
        /// The delay is placed on the QuoteRequest folder itself and passed through unchanged. If
        /// the folder is not found, nothing is added.
        /// </summary>
        public QuoteRequestBuilder SetDelay(int delay)
        {
            MdsApi.IMessageFolder quoteRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuoteRequest);
            if (quoteRequestFolder != null)
                quoteRequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Delay, delay));
            return this;
        }

        /// <summary>
        /// FIDContainer is created on the first call and reused afterwards. For example,
        /// AddFieldFilter(a).AddFieldFilter(b) gives one container with two items, each holding
        /// only a field id.
        /// </summary>
        public QuoteRequestBuilder AddFieldFilter(MdsApi.FID fid)
        {
            MdsApi.IMessageFolder quoteRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuoteRequest);
            if (quoteRequestFolder != null)
            {
                MdsApi.IMessageFolder fidContainerFolder = quoteRequestFolder.GetFolder(MdsApi.MessageFolderName.FIDContainer);
                if (fidContainerFolder == null)
                    fidContainerFolder = quoteRequestFolder.CreateChild(MdsApi.MessageFolderName.FIDContainer);
                if (fidContainerFolder != null)
                    fidContainerFolder.AddItem(new MdsApi.MessageItem(fid));
            }
            return this;
        }

        /// <summary>
        /// Nests a RollingForwardSymbol under SymbolIdentification holding the root's unique name
        /// and the offset. Each step is skipped if its parent folder cannot be found.
        /// </summary>
        protected void AddRollingForward(string sRootSymbolID, int rollingFOffset)
        {
            MdsApi.IMessageFolder quoteRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuoteRequest);
            if (quoteRequestFolder != null)
            {
                MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.GetFolder(MdsApi.MessageFolderName.SymbolIdentification);
                if (symbolIdentification != null)
                {
                    MdsApi.IMessageFolder rollingForwardSymbol = symbolIdentification.CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
                    if (rollingForwardSymbol != null)
                    {
                        rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueRootSymbolName, sRootSymbolID));
                        rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
                    }
                }
            }
        }

        /// <summary>
        /// Same as the string version, but the root is sent as a numeric RootSymbolID instead of
        /// UniqueRootSymbolName.
        /// </summary>
        protected void AddRollingForward(int sRootSymbolID, int rollingFOffset)
        {
            MdsApi.IMessageFolder quoteRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuoteRequest);
            if (quoteRequestFolder != null)
            {
                MdsApi.IMessageFolder symbolIdentification = quoteRequestFolder.GetFolder(MdsApi.MessageFolderName.SymbolIdentification);
                if (symbolIdentification != null)
                {
                    MdsApi.IMessageFolder rollingForwardSymbol = symbolIdentification.CreateChild(MdsApi.MessageFolderName.RollingForwardSymbol);
                    if (rollingForwardSymbol != null)
                    {
                        rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RootSymbolID, sRootSymbolID));
                        rollingForwardSymbol.AddItem(new MdsApi.MessageItem(MdsApi.FID.RollingForwardOffset, rollingFOffset));
                    }
                }
            }
        }
    }
}
