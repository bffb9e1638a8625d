using System.Runtime.CompilerServices;

namespace ValbeZa.Yahoo
{
  /// <summary>
  /// Service addresses for fundamentals, history and quotes, plus the host. They are internal, so
  /// only this assembly reads them.
  /// </summary>
  public static class YahooUris
  {
    internal static string FundamentalsUri
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
    }

    internal static string HistoryUri
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
    }

    internal static string Quote
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
    }

    internal static string Host
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return null;
      }
    }

    /// <summary>
    /// Each address property goes through this one lookup by key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static string GetValue(string key)
    {
      return null;
    }
  }
}
