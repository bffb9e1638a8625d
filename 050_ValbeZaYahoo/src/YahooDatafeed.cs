using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using ValbeZa.HttpBasedDatafeed;
using ValbeZa.Plugins;

namespace ValbeZa.Yahoo
{
  /// <summary>
  /// The Yahoo datafeed: history and quotes as CSV from the host of the connection's "Host" parameter,
  /// else the manager's (YahooUris.Host).
  /// </summary>
  internal sealed class YahooDatafeed : HttpDatafeedBase
  {
    public const string HostParameter = "Host";

    private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public YahooDatafeed(YahooDatafeedManager manager, AccountConnection accountConnection)
      : base(manager, accountConnection, "Yahoo")
    {
    }

    protected override Uri BaseUri
    {
      get
      {
        object host = null;
        ConnectParameters?.TryGetValue(HostParameter, out host);
        return new Uri((host as string) ?? ((YahooDatafeedManager)DatafeedManager).Host);
      }
    }

    protected override Uri GetHistoryRequestUri(DatafeedHistoryRequest request)
    {
      var path = string.Format(CultureInfo.InvariantCulture, YahooUris.HistoryUri,
        HttpUtility.UrlEncode(request.Instrument.Symbol),
        (long)(request.FromDate.Date - UnixEpoch.Date).TotalSeconds,
        (long)(request.ToDate.Date.AddDays(1) - UnixEpoch.Date).TotalSeconds,
        GetInterval(request.TimeFrame));
      return new Uri(BaseUri, path);
    }

    private static string GetInterval(ITimeFrame timeFrame)
    {
      switch (timeFrame.Periodicity)
      {
        case DatafeedHistoryPeriodicity.Minute: return timeFrame.PeriodicityValue + "m";
        case DatafeedHistoryPeriodicity.Hour: return timeFrame.PeriodicityValue * 60 + "m";
        case DatafeedHistoryPeriodicity.Week: return "1wk";
        case DatafeedHistoryPeriodicity.Month: return "1mo";
        default: return "1d";
      }
    }

    /// <summary>
    /// Rows Date,Open,High,Low,Close,Adj Close,Volume after a header; rows with "null" fields are skipped.
    /// </summary>
    protected override IList<Bar> ParseHistoryResponse(DatafeedHistoryRequest request, string response)
    {
      var bars = new List<Bar>();
      foreach (var line in response.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
      {
        var fields = line.Split(',');
        DateTime time;
        if (fields.Length < 7 || !DateTime.TryParse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
          continue;
        var bar = new Bar(time, ParseDoubleSafety(fields[1]), ParseDoubleSafety(fields[2]), ParseDoubleSafety(fields[3]),
          ParseDoubleSafety(fields[4]), ParseInt64Safety(fields[6]));
        if (!double.IsNaN(bar.Open) && !double.IsNaN(bar.Close))
          bars.Add(bar);
      }
      return bars;
    }

    protected override Uri GetLevel1RequestUri(IList<Instrument> instruments)
    {
      var symbols = string.Join(",", instruments.Select(i => HttpUtility.UrlEncode(i.Symbol)));
      return new Uri(BaseUri, string.Format(YahooUris.Quote, symbols));
    }

    /// <summary>
    /// Rows symbol,date,time,last,bid,ask,open,high,low,volume, one per instrument.
    /// </summary>
    protected override IEnumerable<L1Data> ParseLevel1Response(IList<Instrument> instruments, string response)
    {
      foreach (var line in response.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
      {
        var fields = line.Split(',').Select(f => f.Trim('"')).ToArray();
        var instrument = fields.Length < 10 ? null : instruments.FirstOrDefault(i => string.Equals(i.Symbol, fields[0], StringComparison.OrdinalIgnoreCase));
        DateTime time;
        if (instrument == null || !DateTime.TryParse(fields[1] + " " + fields[2], CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
          continue;
        yield return new L1Data
        {
          Instrument = instrument,
          Time = time,
          Last = ParseDoubleSafety(fields[3]),
          Bid = ParseDoubleSafety(fields[4]),
          Ask = ParseDoubleSafety(fields[5]),
          Open = ParseDoubleSafety(fields[6]),
          High = ParseDoubleSafety(fields[7]),
          Low = ParseDoubleSafety(fields[8]),
          Volume = ParseInt64Safety(fields[9]),
        };
      }
    }
  }
}
