using System.Collections.Generic;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace ValbeZa.Yahoo
{
  /// <summary>
  /// Service addresses for fundamentals, history and quotes, plus the host. They are internal, so
  /// only this assembly reads them. The history and quote addresses are paths on the host; each value
  /// can be set in the program's configuration (appSettings "Yahoo.Host", "Yahoo.HistoryUri", ...).
  /// </summary>
  public static class YahooUris
  {
    /// <summary>
    /// History: symbol, first and last day (Unix seconds), interval; answered with CSV rows
    /// Date,Open,High,Low,Close,Adj Close,Volume. Quote: symbols joined by commas; answered with CSV
    /// rows symbol,date,time,last,bid,ask,open,high,low,volume.
    /// </summary>
    private static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
    {
      { "FundamentalsUri", "https://finance.yahoo.com/quote/{0}/key-statistics" },
      { "HistoryUri", "/v7/finance/download/{0}?period1={1}&period2={2}&interval={3}&events=history" },
      { "Quote", "/d/quotes.csv?s={0}&f=sd1t1l1baohgv" },
      { "Host", "https://query1.finance.yahoo.com" },
    };

    internal static string FundamentalsUri
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetValue("FundamentalsUri");
      }
    }

    internal static string HistoryUri
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetValue("HistoryUri");
      }
    }

    internal static string Quote
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetValue("Quote");
      }
    }

    internal static string Host
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetValue("Host");
      }
    }

    /// <summary>
    /// Each address property goes through this one lookup by key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetValue(string key)
    {
      return ConfigurationManager.AppSettings["Yahoo." + key] ?? Defaults[key];
    }
  }
}
