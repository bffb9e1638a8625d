/*
 * Turns streaming-feed events (quotes, candles, time-and-sales trades, orders) into the platform's
 * level 1 quotes, bars, ticks, time-and-sales records and level 2 updates. It also parses a JSON
 * market-data reply into a MarketDataResponse. The quote builders use yield, so nothing is built
 * or changed until the caller enumerates the result, and enumerating again runs the code again. A
 * candle's last price passes only through the ShouldTickDataGoThrough filter, which reads the
 * timeout from FeedSettings.Instance. FromJson first tries an untyped parse, then works through a
 * fixed chain of typed response shapes until one of them gives a non-null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.RalvoZa.Helper.dxFeed;
using ValbeZa.RalvoZa.Impl;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.ZendaRia;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValbeZa.RalvoZa.Helper
{
    internal static class Converter
    {
        /// <summary>
        /// Keyed by string. Like the two dictionaries below, it is created once in the static
        /// constructor, so it is never null when a method runs.
        /// </summary>
        private static readonly Dictionary<string, List<double>> levelPrices;
        private static readonly Dictionary<string, DateTime> nextLevel2Times;
        private static readonly Dictionary<string, DateTime> nextRegenerationTimes;
        /// <summary>
        /// Null until Init runs; Init overwrites it on each call.
        /// </summary>
        private static FeedSettings feedSettings;

        static Converter()
        {
            levelPrices = new Dictionary<string, List<double>>();
            nextLevel2Times = new Dictionary<string, DateTime>();
            nextRegenerationTimes = new Dictionary<string, DateTime>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init(RalvoZaDatafeed feed, FeedSettings settings)
        {
            feedSettings = settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<PersistentLevel1Quote> ToL1Quote(dxQuote dxQuote, RtData data)
        {
            foreach (var instrument in DatafeedManager.Instance.WatchList)
            {
                if (!instrument.InstrumentSupportsFeed(RalvoZaDatafeed.DatafeedName))
                    continue;

                // A real-time quote with no field marked changed yet: each setter below marks its own.
                var quote = new PersistentLevel1Quote(instrument, default(double), default(double), default(double), default(int), default(int), default(long), default(DateTime), Exchanges.Unknown, Level1Quote.UpdateType.None, true);

                // A price is set only when it is positive and not NaN. A zero, negative or NaN
                // price leaves that field unset, so it is not marked as changed.
                var last = dxQuote.lastPrice.mDoubleValue;
                if (last > 0  && !double.IsNaN(last))
                    quote.Last = last;

                var bid = dxQuote.bidPrice.mDoubleValue;
                if (bid > 0 && !double.IsNaN(bid))
                    quote.Bid = bid;

                // Sizes only need to be positive; a NaN size fails the comparison and is skipped
                // as well. The cast drops the fraction, so 12.9 becomes 12.
                var bidSize = dxQuote.bidSize.mDoubleValue;
                if (bidSize > 0 )
                    quote.BidSize = (int) bidSize;

                var ask = dxQuote.askPrice.mDoubleValue;
                if (ask > 0 && !double.IsNaN(ask))
                    quote.Ask = ask;

                var askSize = dxQuote.askSize.mDoubleValue;
                if (askSize > 0)
                    quote.AskSize = (int) askSize;

                yield return quote;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<PersistentLevel1Quote> ToL1Quote(dxCandle dxCandle, RtData data)
        {
            foreach (var instrument in DatafeedManager.Instance.WatchList)
            {
                if (!instrument.InstrumentSupportsFeed(RalvoZaDatafeed.DatafeedName))
                    continue;

                // A real-time quote with no field marked changed yet: each setter below marks its own.
                var quote = new PersistentLevel1Quote(instrument, default(double), default(double), default(double), default(int), default(int), default(long), default(DateTime), Exchanges.Unknown, Level1Quote.UpdateType.None, true);

                // No NaN check is needed here, because a NaN bid or ask fails the positive test
                // and is skipped.
                var bid = dxCandle.bidClosePrice.mDoubleValue;
                if (bid > 0)
                    quote.Bid = bid;

                var ask = dxCandle.askClosePrice.mDoubleValue;
                if (ask > 0)
                    quote.Ask = ask;

                // Implied volatility is kept whenever it is not NaN, so zero and negative values
                // are set.
                var impvol = dxCandle.impVolatility.mDoubleValue;
                if (!double.IsNaN(impvol))
                    quote.ImpliedVolatility = impvol;

                // With a previous close of 10.5 stored at 12:00:00 and a timeout of 30 s, a second
                // 10.5 at 12:00:20 is dropped and one at 12:00:30 passes. A close of 10.6 passes
                // at once.
                if (ShouldTickDataGoThrough(data,
                               dxCandle.closePrice.mDoubleValue))
                {
                    quote.Last = dxCandle.closePrice.mDoubleValue;
                }

                // Volume is assigned on every candle, even when zero, and any fraction is dropped.
                quote.Volume = (long)dxCandle.volume.mDoubleValue;

                yield return quote;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<DatafeedTimeSalesInfo> ToTimeAndSales(dxTimeAndSale timeAndSale, IEnumerable<IInstrument> instruments)
        {
            foreach (var instrument in instruments)
            {
                yield return new DatafeedTimeSalesInfo()
                {
                    DataType = DatafeedTimeSalesInfo.DataTypeTimeSales,

                    Instrument = instrument,

                    Size = (int)timeAndSale.size.mDoubleValue,
                    Price = timeAndSale.price.mDoubleValue,

                    Time = timeAndSale.time.mDateTimeValue,
                    IsHistory = timeAndSale.IsHistory,

                    ExchangeCode = timeAndSale.exchangeCode.ToString(),
                };
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeAndSalesData ToTimeAndSales(dxTimeAndSale timeAndSale, IInstrument instrument)
        {
            // A trade at the ask is a buy, at the bid a sell; any other price is a plain last.
            var price = timeAndSale.price.mDoubleValue;
            // The ask is tested first, so a trade whose price equals both bid and ask counts as
            // Ask. The comparisons are exact double equality.
            var kind = price == timeAndSale.askPrice.mDoubleValue ? PriceKind.Ask
                : price == timeAndSale.bidPrice.mDoubleValue ? PriceKind.Bid : PriceKind.Last;

            return new TimeAndSalesData(instrument, timeAndSale.time.mDateTimeValue, price,
                (int)timeAndSale.size.mDoubleValue, kind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatafeedLevel2Update ToL2Update(dxOrder item, IInstrument instrument)
        {
            Level2UpdateType type = GetLevel2UpdateType(item.side, out bool bid);
            
            // When eventFlags is 0, the update is a List entry and IsBid comes from mdeflags.
            // Otherwise it is an Update and IsBid follows the side. Time is the moment of
            // conversion in UTC, not a time taken from the order.
            return new DatafeedLevel2Update()
            {
                Instrument = instrument,

                Price = item.price.mDoubleValue,
                Size = (int)item.size.mDoubleValue,

                Type = type,
                MarketMakerID = GenerateMarketMakerName(instrument, (int)item.index.mDoubleValue),
                Time = DateTime.UtcNow,
                OperationType = item.eventFlags == 0 ? Level2OperationType.List : Level2OperationType.Update,
                Position = (int) item.index.mDoubleValue,

                IsBid = (int)item.eventFlags == 0 ? item.mdeflags.bid : type == Level2UpdateType.Bid,
                DataType = DatafeedLevel2Update.DataTypeLevel2Update
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Level2UpdateType GetLevel2UpdateType(Side side, out bool isBid)
        {
            isBid = !side.isAsk;
            return side.isAsk ? Level2UpdateType.Ask : Level2UpdateType.Bid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<PersistentLevel1Quote> ToL1Quote(dxTimeAndSale timeAndSale, Level1Quote quote, List<IInstrument> instruments, bool isHistory)
        {
            foreach (var instrument in instruments)
            {
                yield return new PersistentLevel1Quote(ToL1Quote(timeAndSale, quote, instrument, isHistory), instrument);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Level1Quote ToL1Quote(dxTimeAndSale timeAndSale, Level1Quote quote, IInstrument instrument, bool isHistory)
        {
            var last = timeAndSale.price.mDoubleValue;

            quote.Last = last;
            quote.RestoreBidAsk(out var bid, out var ask);
            
            if (last == 0 && bid == 0 && ask == 0)
                return null;

            if (last > 0)
            {
                quote.Volume += (long)timeAndSale.size.mDoubleValue;
            }

            return quote;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bar ToBar(bool isEod, dxCandle candle)
        {
            var eod = isEod;
            var open = candle.openPrice.mDoubleValue;
            var close = candle.closePrice.mDoubleValue;
            var high = candle.highPrice.mDoubleValue;
            var low = candle.lowPrice.mDoubleValue;
            var time = candle.time.mDateTimeValue.ToLocalTimeUnspec();
            // Volume is read as a double and cast to long in the constructor call, dropping any
            // fraction.
            var vol = candle.volume.mDoubleValue;

            Bar bar = new Bar
            (
                eod,
                open,
                close,
                high,
                low,
                time,
                (long) vol
            );

            return bar;
        }

        /// <summary>
        /// Sizes are fixed at 0, because a candle gives only closing bid, ask
        /// and greeks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DatafeedTickData ToDatafeedTick(dxCandle candle)
        {
            // The result is built as a DatafeedTickDataEx but returned through its base type,
            // DatafeedTickData.
            var ask = candle.askClosePrice.mDoubleValue;
            var bid = candle.bidClosePrice.mDoubleValue;

            // The tick carries the closing bid and ask; the candle's greeks have no place in it.
            return new DatafeedTickDataEx
            {
                AskPrice = ask,
                BidPrice = bid,
                AskSize = 0,
                BidSize = 0,
                Timestamp = candle.time.mDateTimeValue
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GenerateMarketMakerName(IInstrument instrument, int position)
        {
            var instrumentID = instrument.Symbol;
            if (position < 0) instrumentID += "_Ask";
            else if (position > 0) instrumentID += "_Bid";
            
            return instrumentID;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ShouldTickDataGoThrough(RtData previousData, double currentLast)
        {
            if (previousData == null)
                return true;

            return currentLast != previousData.LastClosePrice ||
                   previousData.LastClosePriceTime.AddSeconds(FeedSettings.Instance.RFQTimeOut) <= DateTime.Now;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<PersistentLevel1Quote> ToL1Quotes(dxTimeAndSale timeAndSale, Level1Quote quote, List<IInstrument> instruments)
        {
            var answer = ToL1Quote(timeAndSale, quote, instruments, false);
            
            foreach (var q in answer)
            {
                yield return q;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsRegenerationDue(RtData data, DateTime now, out DateTime next)
        {
            return (now = (next = now).Add(TimeSpan.FromSeconds(1))) > data.Timestamp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MarketDataResponse FromJson(string data)
        {
            if (string.IsNullOrEmpty(data))
                return new MarketDataResponse() {isValid = false};

            // Checked on the original text, before any bracket rewriting. The flag picks the
            // richer Dx shapes below and skips the level 2 history shape.
            var sDx = data.Contains("IQFeed:") || data.Contains("Interactive Data");

            MarketDataResponse response = null;

            try
            {
                // Only the text before the first ']' is checked for a comma; with no ']' at all,
                // the whole string is checked. When it matches, every bracket in the string is
                // replaced, and all later attempts also parse this rewritten text.
                if (data.Split(']')[0].Contains(','))
                    data = data.Replace('[', '{').Replace(']', '}');
                
                // A JArray is wrapped as the single value of an OK response. Any other result is
                // kept only if it already is a MarketDataResponse; otherwise response stays null
                // and the typed attempts run.
                var result = JsonConvert.DeserializeObject(data);
               
                if (result is JArray)
                    response = new MarketDataResponse()
                    {
                        values = new[] {result},
                        status = "OK"
                    };
                else
                    response = result as MarketDataResponse;
            }
            catch(Exception ex)
            {
                // A parse failure is logged and leaves response null. The typed attempts below are
                // outside this try, so exceptions they throw reach the caller.
                ValbeZa.Helper.Logger.Error("JsonErrorResult", ex);
            }

            if (response == null)
            {
                MarketDataResponse deserializedData = null;

                // In each branch, a later shape is tried only when the call before it returned
                // null. The order is level 1 quotes, historical bars, tick history, market depth,
                // then, without the flag, level 2 history.
                if (!sDx)
                {
                    // Bid, ask and last come from PriceNumDen, and each quote is marked Delayed.
                    var level1QuoteReponse = JsonConvert.DeserializeObject<Level1QuoteResponse>(data);
                    if (level1QuoteReponse != null)
                        deserializedData = new MarketDataResponse()
                        {
                            values = level1QuoteReponse.data.Select(q =>
                                new Level1Quote()
                                {
                                    Bid = q.mBidPrice.PriceNumDen,
                                    Ask = q.mAskPrice.PriceNumDen,
                                    Last = q.mLastPrice.PriceNumDen,
                                    Time = q.mTimeOfLastTrade,
                                    MarketDataType = MarketDataType.Delayed
                                }).ToArray(),
                            status =
                                level1QuoteReponse.meta.Results.Status
                        };
                    else
                    {
                        var historicalDataResult =
                            JsonConvert.DeserializeObject<HistoricalDataResult>(data);

                        if (historicalDataResult != null)
                            deserializedData = new MarketDataResponse()
                            {
                                values = historicalDataResult.data.Select<OHLC, object>(q =>
                                    new Bar(false, q.Open.PriceNumDen, q.Close.PriceNumDen,
                                        q.High.PriceNumDen, q.Low.PriceNumDen,
                                        q.Time)).ToArray(),
                                status = historicalDataResult.meta.Results.Status
                            };
                    }
                }
                else
                {
                    // This shape also carries volume, the day's open, high and low, open interest,
                    // the settlement price and the greeks, all copied into each quote.
                    var level1QuoteReponse = JsonConvert.DeserializeObject<Level1QuoteResponseDx>(data);

                    if (level1QuoteReponse != null)
                    {
                        deserializedData = new MarketDataResponse()
                        {
                            values = level1QuoteReponse.data.Select(q =>
                                new Level1Quote()
                                {
                                    Bid = q.mBidPrice.PriceNumDen,
                                    Ask = q.mAskPrice.PriceNumDen,
                                    Last = q.mLastPrice.PriceNumDen,
                                    Time = q.mTimeOfLastTrade,
                                    Volume = q.totalVolume,
                                    Open = q.openPrice.PriceNumDen,
                                    High = q.highPrice.PriceNumDen,
                                    Low = q.lowPrice.PriceNumDen,
                                    OpenInterest = q.openInterest,
                                    Settle = q.settlementPrice.PriceNumDen,
                                    ImpliedVolatility = q.impvolatility.mDoubleValue,
                                    Delta = q.mDelta.mDoubleValue,
                                    Gamma = q.mGamma.mDoubleValue,
                                    Theta = q.mTheta.mDoubleValue,
                                    Vega = q.mVega.mDoubleValue,
                                    Rho = q.mRho.mDoubleValue,
                                    MarketDataType = MarketDataType.Delayed
                                }).ToArray(),
                            status =
                                level1QuoteReponse.meta.Results.Status
                        };
                    }
                    else
                    {
                        var historicalDataResult =
                            JsonConvert.DeserializeObject<HistoricalDataResultDx>(data);

                        // The same bars as the plain historical shape, but with Volume filled from
                        // each row.
                        if (historicalDataResult != null)
                            deserializedData = new MarketDataResponse()
                            {
                                values = historicalDataResult.data.Select<OHLCDx, object>(q =>
                                    new Bar(false, q.Open.PriceNumDen, q.Close.PriceNumDen,
                                            q.High.PriceNumDen, q.Low.PriceNumDen, q.Time)
                                        {
                                            Volume = q.volume
                                        })
                                    .ToArray(),
                                status = historicalDataResult.meta.Results.Status
                            };
                    }
                }

                if (deserializedData == null)
                {
                    // Tick rows become persistent quotes with no instrument, each marked Delayed.
                    // Their order follows the Values of the data collection.
                    var tickHistResult = JsonConvert.DeserializeObject<TickHistoryResult>(data,
                        new BooleanConverter());

                    if (tickHistResult != null)
                        deserializedData = new MarketDataResponse()
                        {
                            values = tickHistResult.data.Values.Select(q =>
                                new PersistentLevel1Quote(
                                    new Level1Quote()
                                    {
                                        Bid = q.Bid,
                                        Ask = q.Ask,
                                        Last = q.Last,
                                        Time = q.Time,
                                        Volume = q.Volume,
                                        ImpliedVolatility = q.ImpliedVolatility,
                                        MarketDataType = MarketDataType.Delayed
                                    }, null)).ToArray(),
                            status =
                                tickHistResult.meta.Results.Status
                        };
                    else
                    {
                        var l2DataResult =
                            JsonConvert.DeserializeObject<MarketDepthLevel2Response>(data);

                        if (l2DataResult != null)
                        {
                            // Market-depth rows are passed on unchanged, only cast to object.
                            deserializedData = new MarketDataResponse()
                            {
                                values = l2DataResult.data.Cast<object>().ToArray(),
                                status =
                                    l2DataResult.meta.Results.Status
                            };
                        }
                        else if(!sDx)
                        {
                            // Each row holds level 2 strings. Empty ones are skipped and the rest
                            // are parsed with InfoL2.Parse and sorted by Time within that row.
                            // Every entry is then flattened into its own update carrying the row's
                            // DataType, with IsBid true when Type is 0.
                            var l2HistResult =
                                JsonConvert.DeserializeObject<MarketDepthL2HistResult>(data);

                            if (l2HistResult != null)
                            {
                                deserializedData = new MarketDataResponse()
                                {
                                    values = l2HistResult.data.Select(q => q.l2data.Where(p => !string.IsNullOrEmpty(p)).Select(InfoL2.Parse).OrderBy(p => p.Time).SelectMany(p => p.list.Select(r =>
                                        new DatafeedLevel2Update
                                        {
                                            DataType = q.DataType, 
                                            Time = p.Time,
                                            OperationType = r.OperationType,
                                            Position = r.Position,
                                            Price = r.Price,
                                            Size = r.Size,
                                            Type = r.Type,
                                            IsBid = r.Type == 0
                                        }
                                    ))).ToArray(),
                                    status =
                                    l2HistResult.meta.Results.Status
                                };
                            }
                        }
                    }
                }

                // The last resort deserializes the text directly as a MarketDataResponse.
                if (deserializedData == null)
                    deserializedData = JsonConvert.DeserializeObject<MarketDataResponse>(data);

                response = deserializedData;
            }

            // Null when every attempt produced null.
            return response;
        }
    }
}
