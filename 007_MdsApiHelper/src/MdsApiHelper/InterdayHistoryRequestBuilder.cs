/*
 * Builds an interday history request for a symbol. The symbol can be given by name, by numeric id,
 * by a continuation-contract block, or by a rolling-forward root and offset. Each constructor has
 * the HistoryRequestBuilder base start the request with Interday compression, then adds the chosen
 * period. The fluent setters add optional items to the same HistoryRequest folder and return the
 * builder for chaining.
 */
using MdsApi;

namespace MdsApiHelper
{
    public class InterdayHistoryRequestBuilder : HistoryRequestBuilder
    {
        public InterdayHistoryRequestBuilder(string uniqueSymbolName, MdsApi.InterdayCompression compression)
        {
            // AddCompression looks up the HistoryRequest folder, so it must run after
            // MakeHistoryRequest. If that folder is not found, the period is left out with no
            // error.
            MakeHistoryRequest(uniqueSymbolName, MdsApi.HistoryCompression.Interday);
            AddCompression(compression);
        }

        public InterdayHistoryRequestBuilder(int symbolID, MdsApi.InterdayCompression compression)
        {
            MakeHistoryRequest(symbolID, MdsApi.HistoryCompression.Interday);
            AddCompression(compression);
        }

        public InterdayHistoryRequestBuilder(ContinuationContractBlockBuilder pContinContrBlock, MdsApi.InterdayCompression compression)
        {
            MakeHistoryRequest(pContinContrBlock, MdsApi.HistoryCompression.Interday);
            AddCompression(compression);            
        }

        public InterdayHistoryRequestBuilder(string sRootSymbolID, int rollingFOffset, MdsApi.InterdayCompression compression)
        {
            MakeHistoryRequest(sRootSymbolID, rollingFOffset, MdsApi.HistoryCompression.Interday);
            AddCompression(compression);
        }

        public InterdayHistoryRequestBuilder(int sRootSymbolID, int rollingFOffset, MdsApi.InterdayCompression compression)
        {
            MakeHistoryRequest(sRootSymbolID, rollingFOffset, MdsApi.HistoryCompression.Interday);
            AddCompression(compression);
        }

        /// <summary>
        /// Adds the day as its integer enum value. If no HistoryRequest folder is found, nothing is
        /// added, but the builder is still returned.
        /// </summary>
        public InterdayHistoryRequestBuilder SetWeeklyBarDay(MdsApi.WeeklyBarDay day)
        {
            IMessageFolder historyRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.HistoryRequest);
            if (historyRequestFolder != null)
                historyRequestFolder.AddItem(new MessageItem(MdsApi.FID.WeeklyBarDay, (int)day));
            return this;
        }

        /// <summary>
        /// The bool is always sent, so false becomes an explicit item rather than an absent one.
        /// </summary>
        public InterdayHistoryRequestBuilder SetGenerateDailyDataIfDoesNotExist(bool generate)
        {
            IMessageFolder historyRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.HistoryRequest);
            if (historyRequestFolder != null)
                historyRequestFolder.AddItem(new MessageItem(MdsApi.FID.GenerateDailyBarIfDoesNotExist, generate));
            return this;
        }

        /// <summary>
        /// Shared by all five constructors. The period goes on the request folder as an integer
        /// InterdayCompressionPeriod.
        /// </summary>
        protected void AddCompression(MdsApi.InterdayCompression compression)
        {
            IMessageFolder historyRequestFolder = m_Message.GetFolder(MdsApi.MessageFolderName.HistoryRequest);
            if (historyRequestFolder != null)
                historyRequestFolder.AddItem(new MessageItem(MdsApi.FID.InterdayCompressionPeriod, (int)compression));
        }
    }
}
