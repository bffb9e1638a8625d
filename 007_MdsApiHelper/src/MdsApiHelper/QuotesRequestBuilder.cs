/*
 * Builds a quote request for several symbols. The constructor creates the QuotesRequest folder
 * with empty SymbolIdentificationContainer and FIDContainer children. AddSymbol adds one
 * SymbolIdentification child per call, holding either a name or a numeric id. AddFieldFilter adds
 * a field id to the FIDContainer. Every method looks the folders up again and returns the builder
 * for chaining.
 */
namespace MdsApiHelper
{
    public class QuotesRequestBuilder : RequestBuilder
    {
        public QuotesRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.QuotesRequest);

            MdsApi.IMessageFolder quotesRequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.QuotesRequest);
            MdsApi.IMessageFolder symbolIdentificationContainer = quotesRequestFolder.CreateChild(MdsApi.MessageFolderName.SymbolIdentificationContainer);
            MdsApi.IMessageFolder fidContainer = quotesRequestFolder.CreateChild(MdsApi.MessageFolderName.FIDContainer);
        }

        /// <summary>
        /// The delay is placed on the QuotesRequest folder, not inside any single symbol's folder.
        /// </summary>
        public QuotesRequestBuilder SetDelay(int delay)
        {
            MdsApi.IMessageFolder quotesRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuotesRequest);
            if (quotesRequestFolder != null)
                quotesRequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.Delay, delay));
            return this;
        }

        /// <summary>
        /// Each call creates a new SymbolIdentification child. Adding three symbols therefore gives
        /// three sibling folders in the container, each holding one item.
        /// </summary>
        public QuotesRequestBuilder AddSymbol(string uniqueSymbolName)
        {
            MdsApi.IMessageFolder quotesRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuotesRequest);
            if (quotesRequestFolder != null)
            {
                MdsApi.IMessageFolder symbolIdentificationContainer = quotesRequestFolder.GetFolder(MdsApi.MessageFolderName.SymbolIdentificationContainer);
                // If the container is not found, the symbol is dropped and the builder is still
                // returned.
                if (symbolIdentificationContainer != null)
                {
                    MdsApi.IMessageFolder symbolIdentification = symbolIdentificationContainer.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
                    symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.UniqueSymbolName, uniqueSymbolName));
                }
            }
            return this;
        }

        /// <summary>
        /// Same as the name overload, but the symbol is identified by SymbolID.
        /// </summary>
        public QuotesRequestBuilder AddSymbol(int symbolID)
        {
            MdsApi.IMessageFolder quotesRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuotesRequest);
            if (quotesRequestFolder != null)
            {
                MdsApi.IMessageFolder symbolIdentificationContainer = quotesRequestFolder.GetFolder(MdsApi.MessageFolderName.SymbolIdentificationContainer);
                if (symbolIdentificationContainer != null)
                {
                    MdsApi.IMessageFolder symbolIdentification = symbolIdentificationContainer.CreateChild(MdsApi.MessageFolderName.SymbolIdentification);
                    symbolIdentification.AddItem(new MdsApi.MessageItem(MdsApi.FID.SymbolID, symbolID));
                }
            }
            return this;
        }

        /// <summary>
        /// Unlike the single-quote builder, this method does not recreate the container. It relies
        /// on the FIDContainer made in the constructor, and if the lookup fails the filter is
        /// dropped.
        /// </summary>
        public QuotesRequestBuilder AddFieldFilter(MdsApi.FID fieldName)
        {
            MdsApi.IMessageFolder quotesRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.QuotesRequest);
            if (quotesRequestFolder != null)
            {
                MdsApi.IMessageFolder fidContainer = quotesRequestFolder.GetFolder(MdsApi.MessageFolderName.FIDContainer);
                if (fidContainer != null)
                    fidContainer.AddItem(new MdsApi.MessageItem(fieldName));
            }
            return this;
        }
    }
}
