using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Yahoo
{
  /// <summary>
  /// The Yahoo connection's parameters: the address of the server its requests go to (the "Host"
  /// parameter; by default the manager's host).
  /// </summary>
  internal sealed class CtlYahooConnectParameters : DatafeedConnectParamsControlBase
  {
    private readonly TextBox _txtHost = new TextBox { Dock = DockStyle.Top };

    public CtlYahooConnectParameters()
    {
      Controls.Add(_txtHost);
      Controls.Add(new Label { Text = "Server address", Dock = DockStyle.Top, Height = 18 });
    }

    public override DatafeedConnectParameters ConnectParameters
    {
      get { return new DatafeedConnectParameters { { YahooDatafeed.HostParameter, _txtHost.Text.Trim() } }; }
      set
      {
        object host = null;
        value?.TryGetValue(YahooDatafeed.HostParameter, out host);
        _txtHost.Text = host as string ?? _txtHost.Text;
      }
    }

    public override bool CheckIsValid()
    {
      Uri uri;
      return Uri.TryCreate(_txtHost.Text.Trim(), UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }

    public override void SetUpDefaults(AccountConnection connection)
    {
      _txtHost.Text = (connection?.DatafeedManager as IHttpDatafeedManager)?.Host ?? YahooUris.Host;
    }
  }
}
