using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.CoreComponents.LogViewer;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.WebBrowser
{
  /// <summary>
  /// The web tab's plug-in texts.
  /// </summary>
  internal static class GUI
  {
    public static string WebTab => Localizer.GetString("GUI", "WebTab");
    public static string WebTabDisplaysWebSite => Localizer.GetString("GUI", "WebTabDisplaysWebSite");
  }

  /// <summary>
  /// The web tab's texts.
  /// </summary>
  internal static class WebTabTextResource
  {
    public static string URL_PlaceHolder => Localizer.GetString("WebTab", "URL_PlaceHolder");
    public static string ErrorBrowseUrl => Localizer.GetString("WebTab", "ErrorBrowseUrl");
    public static string BrowserComponent_ErrorWebUrlNotFound => Localizer.GetString("WebTab", "BrowserComponent_ErrorWebUrlNotFound");
    public static string WebUrlLoadError => Localizer.GetString("WebTab", "WebUrlLoadError");
    public static string Browsing => Localizer.GetString("WebTab", "Browsing");
  }

  /// <summary>
  /// A feature that a plug-in can do without: available while the condition holds.
  /// </summary>
  internal sealed class OptionalFeature : FeatureBase
  {
    private readonly Func<bool> m_condition;

    public OptionalFeature(Func<bool> condition)
    {
      m_condition = condition;
    }

    public override string Name => GUI.WebTab;

    public override bool IsAvailable => m_condition();
  }

  internal enum InternalTransactionEventType
  {
    WebBrowserDefaultPageChanged
  }

  internal sealed class TabEventArgs : EventArgs
  {
    public TabEventArgs(object sender, InternalTransactionEventType type, NavigateUrl url)
    {
      Sender = sender;
      Type = type;
      Url = url;
    }

    public object Sender { get; }
    public InternalTransactionEventType Type { get; }
    public NavigateUrl Url { get; }
  }

  /// <summary>
  /// A change one component tells the core about.
  /// </summary>
  internal sealed class InternalTransaction
  {
    public InternalTransaction(TabEventArgs args)
    {
      Args = args;
    }

    public TabEventArgs Args { get; }
  }

  /// <summary>
  /// The web tab's settings: the page a new tab opens.
  /// </summary>
  internal static class PluginSettings
  {
    public static void OpenDialog(System.ComponentModel.ISite site, ICore core)
    {
      using (var form = new Form { Text = GUI.WebTab, Width = 480, Height = 120, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
      {
        var box = new TextBox { Dock = DockStyle.Top, Text = core.Settings?.DefaultNavigationUrl?.Url ?? string.Empty };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
        form.Controls.Add(box);
        form.Controls.Add(ok);
        form.AcceptButton = ok;
        if (form.ShowDialog(core.GuiManager?.MainWindow) == DialogResult.OK && core.Settings != null)
          core.Settings.DefaultNavigationUrl = new NavigateUrl(box.Text);
      }
    }
  }

  /// <summary>
  /// Gives a control the main window's colours.
  /// </summary>
  internal static class StrategoColorizer
  {
    public static void Colorize(Control control)
    {
      var window = Plugins.Core.Instance?.GuiManager?.MainWindow;
      if (window == null)
        return;
      control.BackColor = window.BackColor;
      control.ForeColor = window.ForeColor;
    }
  }

  /// <summary>
  /// Addresses of plug-in views: the plug-in's page followed by "/plugin?id=" and the owners' ids.
  /// </summary>
  internal static class UrlIdExtractor
  {
    private const string Marker = "/plugin?id=";

    public static bool IscorrectAtViewUrl(string url, Guid pluginsId)
    {
      return pluginsId != Guid.Empty && url != null && url.IndexOf(Marker, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    public static string GetPluginsOwnerIdsAsString(string url)
    {
      var index = url?.IndexOf(Marker, StringComparison.OrdinalIgnoreCase) ?? -1;
      return index < 0 ? string.Empty : url.Substring(index);
    }
  }

  internal static class WebTabExtensions
  {
    extension(IEnumerable<IPlugin> plugins)
    {
      public T GetPlugin<T>() => plugins.OfType<T>().FirstOrDefault();
    }

    extension(ICore core)
    {
      /// <summary>
      /// Hands a change to the core: a new default page of the web tabs is kept in the settings.
      /// </summary>
      public void SendTransaction(InternalTransaction transaction)
      {
        if (transaction.Args.Type == InternalTransactionEventType.WebBrowserDefaultPageChanged && core.Settings != null)
          core.Settings.DefaultNavigationUrl = transaction.Args.Url;
      }
    }

    extension(IBrowserComponentManager manager)
    {
      /// <summary>
      /// A browser for a tab; the tab navigates to its start page itself once it shows.
      /// </summary>
      public IBrowserComponent CreateBrowser(ICore core, CreateBrowserOptions options)
      {
        var browser = manager.CreateBrowser((Uri)null);
        browser.IsMuted = options?.IsMuted ?? true;
        return browser;
      }
    }

    extension(IBrowserComponent browser)
    {
      /// <summary>
      /// The plug-in whose view the browser shows; the browsers here show web pages only.
      /// </summary>
      public Guid PluginsId => Guid.Empty;

      public Control Control => (Control)browser;

      public void Resize(int width, int height)
      {
        ((Control)browser).Size = new Size(width, height);
      }
    }
  }
}
