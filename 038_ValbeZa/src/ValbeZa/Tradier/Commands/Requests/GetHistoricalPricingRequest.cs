/*
 * Requests bars for one symbol from markets/history and filters the XML reply to a time window.
 * Init copies Symbol, Interval, StartDate and EndDate into the query string, so all four must be
 * set first. ParseResponse keeps only bars between 07:30 on the start day and 21:00 on the end
 * day. It also drops bars stamped after 15:00 within the last minute when the end date is today.
 */
namespace ValbeZa.Tradier.Commands.Requests
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Xml;

    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ApiRequests;

    #endregion

    internal class GetHistoricalPricingRequest : ApiRequestBase<GetHistoricalPricingResponse>
    {
        public override string Route => "markets/history";

        public string Symbol { get; set; }
        public string Interval { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public override RequestKind Kind
        {
            get { return RequestKind.MarketData; }
        }

        public override void Init()
        {
            base.Init();
            AddQueryParameter("symbol", Symbol);
            AddQueryParameter("interval", Interval);
            // Dates are sent as "yyyy-MM-dd HH:mm" using Util.CurrentLocale, so seconds are
            // dropped: 09:30:45 goes out as 09:30.
            AddQueryParameter("start", StartDate.ToString("yyyy-MM-dd HH:mm", Util.CurrentLocale));
            AddQueryParameter("end", EndDate.ToString("yyyy-MM-dd HH:mm", Util.CurrentLocale));
        }

        protected override GetHistoricalPricingResponse ParseResponse(RawResponse res)
        {
            var result = new GetHistoricalPricingResponse(this);

            if (res?.RawResult == null || ParseResponseForError(result, res.RawResult))
            {
                result.Data = null;
                return result;
            }

            result.Data = new List<Bar>();

            // Tradier may return something out of bounds
            var dayStart = new DateTime(StartDate.Year, StartDate.Month, StartDate.Day, 7, 30, 0);
            var dayEnd = new DateTime(EndDate.Year, EndDate.Month, EndDate.Day, 21, 0, 0);
            var nowTime = DateTime.Now;
            var afterMarketCloseTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, 15, 0, 0);
            // True only when EndDate lies before the current moment and IsSameDayOfMonth matches
            // it with now.
            var isEndDateSameWithNow = EndDate < nowTime && EndDate.IsSameDayOfMonth(nowTime);

            string str = res.RawResult.Replace("\\", "");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(str);
            var nodes = doc["history"]?.FirstChild;
            if (nodes != null && nodes.HasChildNodes)
            {
                foreach (var n in nodes)
                {
                    var node = (XmlNode)n;
                    // The timestamp joins the time and timestart texts with a space and parses
                    // them with DateTime.Parse. Every child is expected to carry time, timestart,
                    // open, high, low, close and volume elements.
                    var dt = DateTime.Parse(node["time"].InnerText + " " + node["timestart"].InnerText);
                    if (dt >= dayStart && dt <= dayEnd)
                    {
                        // Example: at 15:30:20 with EndDate earlier today, a bar at 15:29:40 is
                        // skipped because it is past 15:00 and within the last minute. A bar at
                        // 15:29:00 is kept.
                        if (isEndDateSameWithNow && dt >= afterMarketCloseTime && dt >= nowTime.AddMinutes(-1))
                            continue;

                        var bar = new Bar
                        {
                            Timestamp = dt,
                            Close = Util.ParseDouble(node["close"].InnerText),
                            Open = Util.ParseDouble(node["open"].InnerText),
                            High = Util.ParseDouble(node["high"].InnerText),
                            Low = Util.ParseDouble(node["low"].InnerText),
                            Volume = Util.ParseLong(node["volume"].InnerText)
                        };

                        result.Data.Add(bar);
                    }
                }
            }

            return result;
        }
    }
}
