/*
 * Builds a request for news headlines filtered by time range, text search, count, sources and
 * categories. The constructor creates the NewsGetHeadersRequest folder with empty Sources and
 * Categories children. Every fluent method looks that folder up again, adds one item, and returns
 * the builder so calls can be chained. Scalar options go on the request folder itself, while
 * AddSource and AddCategory append to their list child, creating it only if the lookup fails. If
 * the request folder is not found, each method adds nothing.
 */
using System.Linq;

namespace MdsApiHelper
{
    public class NewsGetHeadersRequestBuilder : RequestBuilder
    {
        public NewsGetHeadersRequestBuilder()
        {
            MakeRequest(MdsApi.MessageType.NewsGetHeadersRequest);
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.CreateFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Sources);
            getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Categories);
        }

        /// <summary>
        /// Each call adds another From item, and nothing here removes an item added by an earlier
        /// call.
        /// </summary>
        public NewsGetHeadersRequestBuilder From(MdsApi.DateTimeStruct from)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.From, from));
            }
            return this;
        }

        /// <summary>
        /// Adds a To item to the request folder in the same add-only way as From.
        /// </summary>
        public NewsGetHeadersRequestBuilder To(MdsApi.DateTimeStruct to)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.To, to));
            }
            return this;
        }

        /// <summary>
        /// The search text is passed through unchanged, and a null string is not filtered out here.
        /// </summary>
        public NewsGetHeadersRequestBuilder SearchString(string sSearchString)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.SearchString, sSearchString));
            }
            return this;
        }

        /// <summary>
        /// Places the requested header count on the request folder, with no range check on the int.
        /// </summary>
        public NewsGetHeadersRequestBuilder NumOfHeaders(int iNumOfHeaders)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.NumOfHeaders, iNumOfHeaders));
            }
            return this;
        }

        /// <summary>
        /// Three calls with ids 1, 2 and 3 leave three SourceID items in the Sources child.
        /// </summary>
        public NewsGetHeadersRequestBuilder AddSource(int iSourceId)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                MdsApi.IMessageFolder sources = getheadersrequestFolder.GetFolder(MdsApi.MessageFolderName.Sources);
                // The fallback creation covers a failed lookup, since the constructor normally
                // creates Sources already.
                if (sources == null)
                    sources = getheadersrequestFolder.CreateChild(MdsApi.MessageFolderName.Sources);
                if (sources != null)
                    sources.AddItem(new MdsApi.MessageItem(MdsApi.FID.SourceID, iSourceId));
            }
            return this;
        }

        /// <summary>
        /// Same pattern as AddSource, but each call appends one CategoryID item to the Categories
        /// child.
        /// </summary>
        public NewsGetHeadersRequestBuilder AddCategory(int iCategoryId)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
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
        /// The search method is sent as its integer enum value.
        /// </summary>
        public NewsGetHeadersRequestBuilder SearchMethod(MdsApi.SearchMethod enSearchMethod)
        {
            MdsApi.IMessageFolder getheadersrequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.NewsGetHeadersRequest);
            if (getheadersrequestFolder != null)
            {
                getheadersrequestFolder.AddItem(new MdsApi.MessageItem(MdsApi.FID.SearchMethod, (int)enSearchMethod));
            }
            return this;
        }
    }
}
