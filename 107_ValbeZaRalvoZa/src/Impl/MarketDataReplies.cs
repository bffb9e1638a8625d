using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.RalvoZa.Helper.dxFeed;

namespace ValbeZa.RalvoZa.Impl
{
    // The service's market-data replies that Converter.FromJson reads: each holds its rows under "data" and the
    // outcome under "meta": {"Results": {"Status": ...}}. Prices come as {"PriceNumDen": <number>}.

    internal class ResponseResults
    {
        public string Status { get; set; }
    }

    internal class ResponseMeta
    {
        public ResponseResults Results { get; set; }
    }

    internal class PriceNumDenValue
    {
        public double PriceNumDen { get; set; }
    }

    internal abstract class DataReply<T>
    {
        public T data { get; set; }
        public ResponseMeta meta { get; set; }
    }

    internal class QuoteRow
    {
        public PriceNumDenValue mBidPrice { get; set; }
        public PriceNumDenValue mAskPrice { get; set; }
        public PriceNumDenValue mLastPrice { get; set; }
        public DateTime mTimeOfLastTrade { get; set; }
    }

    internal class QuoteRowDx : QuoteRow
    {
        public long totalVolume { get; set; }
        public PriceNumDenValue openPrice { get; set; }
        public PriceNumDenValue highPrice { get; set; }
        public PriceNumDenValue lowPrice { get; set; }
        public PriceNumDenValue settlementPrice { get; set; }
        public long openInterest { get; set; }
        public dxValue impvolatility { get; set; }
        public dxValue mDelta { get; set; }
        public dxValue mGamma { get; set; }
        public dxValue mTheta { get; set; }
        public dxValue mVega { get; set; }
        public dxValue mRho { get; set; }
    }

    internal class OHLC
    {
        public PriceNumDenValue Open { get; set; }
        public PriceNumDenValue High { get; set; }
        public PriceNumDenValue Low { get; set; }
        public PriceNumDenValue Close { get; set; }
        public DateTime Time { get; set; }
    }

    internal class OHLCDx : OHLC
    {
        public long volume { get; set; }
    }

    internal class TickRow
    {
        public double Bid { get; set; }
        public double Ask { get; set; }
        public double Last { get; set; }
        public DateTime Time { get; set; }
        public long Volume { get; set; }
        public double ImpliedVolatility { get; set; }
    }

    internal class L2HistoryRow
    {
        public int DataType { get; set; }
        public List<string> l2data { get; set; }
    }

    internal class Level1QuoteResponse : DataReply<List<QuoteRow>> { }
    internal class Level1QuoteResponseDx : DataReply<List<QuoteRowDx>> { }
    internal class HistoricalDataResult : DataReply<List<OHLC>> { }
    internal class HistoricalDataResultDx : DataReply<List<OHLCDx>> { }
    internal class TickHistoryResult : DataReply<Dictionary<string, TickRow>> { }
    internal class MarketDepthLevel2Response : DataReply<List<DatafeedLevel2Update>> { }
    internal class MarketDepthL2HistResult : DataReply<List<L2HistoryRow>> { }

    /// <summary>
    /// One Level 2 history entry as the service writes it: the time (ISO 8601), then one level each after a ';' as
    /// operation,position,price,size,type (the operation and type by their numbers), e.g.
    /// "2024-01-02T10:00:00Z;0,1,10.5,200,1".
    /// </summary>
    internal class InfoL2
    {
        internal class Level
        {
            public Level2OperationType OperationType { get; set; }
            public int Position { get; set; }
            public double Price { get; set; }
            public int Size { get; set; }
            public Level2UpdateType Type { get; set; }
        }

        public DateTime Time { get; set; }
        public List<Level> list { get; set; } = new List<Level>();

        public static InfoL2 Parse(string text)
        {
            var parts = text.Split(';');
            return new InfoL2
            {
                Time = DateTime.Parse(parts[0], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                list = parts.Skip(1).Where(p => p.Length > 0).Select(p => p.Split(',')).Select(f => new Level
                {
                    OperationType = (Level2OperationType)int.Parse(f[0], CultureInfo.InvariantCulture),
                    Position = int.Parse(f[1], CultureInfo.InvariantCulture),
                    Price = double.Parse(f[2], CultureInfo.InvariantCulture),
                    Size = int.Parse(f[3], CultureInfo.InvariantCulture),
                    Type = (Level2UpdateType)int.Parse(f[4], CultureInfo.InvariantCulture),
                }).ToList()
            };
        }
    }
}
