// Stand-in for the broker's quote library (MBTQUOTELib), which no registry serves: the records and the quote
// service the TordeLin wrapper (011) calls. With no quote server here, an advised symbol gets no data.
using System;
using System.Collections.Generic;

namespace MBTQUOTELib
{
    [Flags]
    public enum enumQuoteServiceFlags
    {
        qsfLevelOne = 1,
        qsfLevelTwo = 2,
        qsfTimeAndSales = 4,
    }

    public enum enumMarketSide
    {
        enumMarketSideBid,
        enumMarketSideAsk,
    }

    public enum enumTickStatus
    {
        enumNormalTrade,
        enumIrregularTrade,
    }

    public struct QUOTERECORD
    {
        public string bstrSymbol;
        public string bstrMarket;
        public DateTime UTCDateTime;
        public double dBid, dAsk, dLast, dOpen, dHigh, dLow;
        public int lBidSize, lAskSize, lLastSize, lVolume;
    }

    public struct LEVEL2RECORD
    {
        public string bstrSymbol;
        public string bstrMMID;
        public string bstrSource;
        public DateTime UTCTime;
        public double dPrice;
        public int lSize;
        public int bClosed;
        public enumMarketSide side;
    }

    public struct TSRECORD
    {
        public string bstrSymbol;
        public string bstrExchange;
        public DateTime UTCDateTime;
        public double dPrice;
        public int lSize;
        public enumTickStatus status;
    }

    public struct OPTIONSRECORD
    {
        public string bstrSymbol;
    }

    public interface IMbtQuotesNotify
    {
        void OnLevel2Data(ref LEVEL2RECORD pRec);
        void OnOptionsData(ref OPTIONSRECORD pRec);
        void OnQuoteData(ref QUOTERECORD pRec);
        void OnTSData(ref TSRECORD pRec);
    }

    public interface IMbtQuotes
    {
        void AdviseSymbol(IMbtQuotesNotify notify, string symbol, int flags);
        void UnadviseSymbol(IMbtQuotesNotify notify, string symbol, int flags);
        void Disconnect();
    }

    /// <summary>
    /// Keeps the advised symbols per sink; no quote server feeds them here.
    /// </summary>
    public class MbtQuotes : IMbtQuotes
    {
        private readonly Dictionary<string, int> _advised = new Dictionary<string, int>();

        public void AdviseSymbol(IMbtQuotesNotify notify, string symbol, int flags)
        {
            int old;
            _advised.TryGetValue(symbol, out old);
            _advised[symbol] = old | flags;
        }

        public void UnadviseSymbol(IMbtQuotesNotify notify, string symbol, int flags)
        {
            int old;
            if (_advised.TryGetValue(symbol, out old) && (_advised[symbol] = old & ~flags) == 0)
                _advised.Remove(symbol);
        }

        public void Disconnect()
        {
            _advised.Clear();
        }
    }
}
