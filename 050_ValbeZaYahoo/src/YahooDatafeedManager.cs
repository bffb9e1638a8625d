/*
 * Registers the Yahoo plugin as a datafeed provider, not a broker, and builds its datafeeds and
 * connection-settings control on request. Its host and fundamentals address come from YahooUris,
 * so appSettings entries can override them.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using ValbeZa.HttpBasedDatafeed;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
namespace ValbeZa.Yahoo
{
  public class YahooDatafeedManager : HttpDatafeedManagerBase, IYahooDatafeedManager, IHttpDatafeedManager, IDatafeedManager, IPlugin
  {
    /// <summary>
    /// Set once in the static constructor; Id returns it, so every instance reports the same plugin
    /// id.
    /// </summary>
    internal static readonly Guid PluginId;

    public override Guid Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return YahooDatafeedManager.PluginId;
      }
    }

    public override string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return "Yahoo";
      }
    }

    public override string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return "Daily and intraday history and delayed quotes over HTTP";
      }
    }

    public override string Host
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Read on each access, so a "Yahoo.Host" appSettings entry takes precedence over the
        // built-in default.
        return YahooUris.Host;
      }
    }

    public override bool IsBroker
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return false;
      }
    }

    public override bool IsDatafeedProvider
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return true;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
    {
      // Each call builds a new datafeed that holds this manager and the given account connection.
      return new YahooDatafeed(this, accountConnection);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override IDatafeedConnectParamsControl CreateConnectParamsControl()
    {
      return new CtlYahooConnectParameters();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Uri GetFundamentalsUrl(IInstrument instrument)
    {
      // The symbol is URL-encoded before it fills {0}; for example, "A&B" becomes "A%26B".
      return new Uri(string.Format(YahooUris.FundamentalsUri, HttpUtility.UrlEncode(instrument.Symbol)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public YahooDatafeedManager()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static YahooDatafeedManager()
    {
      YahooDatafeedManager.PluginId = new Guid("A428ADF0-F55C-47fe-B7D7-2D18F633C42C");
    }
  }
}
