/*
 * Builds a request for news headlines tied to ISINs. The constructor creates the
 * NewsGetHeadersForISINsRequest folder with empty Sources, Categories and ISINs children. Each
 * fluent method finds that folder again, adds one item and returns the builder, so calls can be
 * chained. From, To and SendOnlyNewestHeadline go on the request folder itself, while source,
 * category and ISIN calls append to their list child, creating it only if the lookup fails. If the
 * request folder is not found, every method adds nothing.
 */
using System.Linq;

namespace MdsApiHelper
{
    public class NewsGetHeadersForISINsRequestBuilder : RequestBuilder
    {
        public NewsGetHeadersForISINsRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetHeadersForISINsRequest);
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Sources);
            getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Categories);
            getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.ISINs);
        }

        /// <summary>
        /// Each call adds a From item, and nothing here removes an item added by an earlier call.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder From(MdsApi.DateTimeStruct from)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.From, from));
            }
            return this;
        }

        /// <summary>
        /// Adds a To item to the request folder, in the same add-only way as From.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder To(MdsApi.DateTimeStruct to)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.To, to));
            }
            return this;
        }

        /// <summary>
        /// The flag is added even when false, so the server always receives an explicit value.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder SetOnlyNewestHeadline(bool onlyNewestHeadline)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.SendOnlyNewestHeadline, onlyNewestHeadline));
            }
            return this;
        }

        /// <summary>
        /// Three calls with ids 1, 2 and 3 leave three SourceID items in the Sources child.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder AddSource(int iSourceId)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                MdsApi.IMessageFolder sources = getheadersrequestFolder.GetFolder(MdsApi.MessageFolderName.Sources);
                // The child is created here only if the lookup fails, since the constructor
                // normally creates it already.
                if (sources == null)
                    sources = getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Sources);
                if (sources != null)
                    sources.AddItem(new MdsApi.MessageItem(MdsApi.FID.SourceID, iSourceId));
            }
            return this;
        }

        /// <summary>
        /// Works like AddSource but fills the Categories child with CategoryID items.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder AddCategory(int iCategoryId)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                MdsApi.IMessageFolder categories = getheadersrequestFolder.GetFolder(MdsApi.MessageFolderName.Categories);
                if (categories == null)
                    categories = getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Categories);
                if (categories != null)
                    categories.AddItem(new MdsApi.MessageItem(MdsApi.FID.CategoryID, iCategoryId));
            }
            return this;
        }

        /// <summary>
        /// Appends one ISIN item per call to the ISINs child, passing the string as given.
        /// </summary>
        public NewsGetHeadersForISINsRequestBuilder AddISIN(string ISIN)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersForISINsRequest);
            if (getheadersrequestFolder != null)
            {
                MdsApi.IMessageFolder isins = getheadersrequestFolder.GetFolder(MdsApi.MessageFolderName.ISINs);
                if (isins == null)
                    isins = getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.ISINs);
                if (isins != null)
                    isins.AddItem(new MdsApi.MessageItem(MdsApi.FID.ISIN, ISIN));
            }
            return this;
        }
    }
}
