using System;
using System.Collections.Generic;
using ValbeZa.API;
using ValbeZa.CoreComponents.LogViewer;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.WebBrowser
{
  /// <summary>
  /// Manages <see cref="WebBrowserTab"/>.
  /// </summary>
  /// <seealso cref="ValbeZa.Plugins.PluginBaseImpl" />
  /// <seealso cref="ValbeZa.Plugins.IWebTabManager" />
  public class WebTabManager : PluginBaseImpl, IWebTabManager
  {
    #region Fields
    internal static readonly Guid PluginId = new Guid("0A2E0BD8-9560-4e5c-9D9F-3D8495FB2E79");

    private WebBrowserTab m_lastWebTab;
    #endregion

    #region Properties 
    /// <summary>
    /// Gets the id of the plugin.
    /// </summary>
    /// <value><see cref=" PluginId"/></value>
    public override Guid Id => PluginId;
    #endregion

    #region Methods 

    #region Name and Description
    
    /// <summary>
    /// Gets the name of the plugin.
    /// </summary>
    public override string Name => GUI.WebTab;
    
    /// <summary>
    /// Gets the description of the plugin.
    /// </summary>
    public override string Description => GUI.WebTabDisplaysWebSite;

    #endregion

    #region Init Method
    /// <summary>
    /// Initializes the specified core.
    /// </summary>
    /// <param name="core">The core.</param>
    public override void Init(ICore core)
    {
      base.Init(core);
      BaseWorkspaceItemState.RegisterType(typeof(WebBrowserWorkspaceItemState));
    }
    #endregion
    
    public override IFeature[] GetRequiredFeatures()
    {
      // The feature is optional, so the plugin can still load without a browser manager. In that
      // case creating a tab throws in the WebBrowserTab constructor.
      return new IFeature[] { new OptionalFeature(() => Core.Plugins.GetPlugin<IBrowserComponentManager>() != null) };
    }

    /// <summary>
    /// Tools > Web Tab opens a web tab in the main window on the default page of the settings (an empty tab
    /// when there is none).
    /// </summary>
    private void OnWebBrowserMenu()
    {
      var page = Core.Settings?.DefaultNavigationUrl;
      var webTab = AddWebTab(new CreateBrowserOptions { InitialUrl = page, OwnerPluginId = PluginId });
      Core.GuiManager.HostManager.AddControl(webTab, GUI.WebTab, page?.OriginalUrl ?? GUI.WebTab);
    }
    #endregion
    #region Load / Save

    /// <summary>
    /// Loads items.
    /// </summary>
    public override void Load()
    {
      Hlp.HlpControl.AddMenuItem(GUI.WebTab, "OnWebBrowserMenu", CliXMentu.Tools);
    }

    public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
    {
      var startPageState = state as StartPageWorkspaceItemState;
      // A start-page state creates a tab whose start page is the saved address. The second argument
      // is passed as the state and is not read by CreateWebTab.
      if (startPageState != null)
        return CreateWebTab(new CreateBrowserOptions { InitialUrl = startPageState.WebSiteUri == null ? null : new NavigateUrl(startPageState.WebSiteUri) }, new StartPageWorkspaceItemState{WebSiteUri = startPageState.WebSiteUri});

      // Any state that is neither of the two state types makes wbState null, and reading
      // NavigateUrl from it throws.
      WebBrowserWorkspaceItemState wbState = (state as WebBrowserWorkspaceItemState);

      // A tab saved blank (no address) comes back blank.
      var page = wbState.NavigateUrl?.Url == null ? null : wbState.NavigateUrl;
      ValbeZa.Plugins.IWebTab webTab = CreateWebTab(
          new CreateBrowserOptions { InitialUrl = page, IsMuted = wbState.IsMuted },
          state);
      Core.GuiManager.HostManager.AddControl(webTab, GUI.WebTab, page?.OriginalUrl ?? GUI.WebTab);
      return webTab;
    }
    #endregion


    #region NavigationStuff
    public void Navigate(string uri)
    {
      // new Uri throws on a null string or a relative address before the null check below runs.
      Navigate(new Uri(uri));
    }

    public void Navigate(Uri uri)
    {
      if (uri == null)
      {
        throw new ArgumentNullException("uri");
      }

      PerformNavigation(uri.ToString());
    }

    private void PerformNavigation(string url)
    {
      // Uses the tab that last completed a document. If none has, a new tab is opened on the url.
      var webTab = FindWebTab(url, out var isNew);
      if (!isNew)
        webTab.Navigate(url);
    }

    private WebBrowserTab FindWebTab(string url, out bool isNew)
    {
      isNew = m_lastWebTab == null;
      if (isNew)
      {
        m_lastWebTab = (WebBrowserTab)AddWebTab(new CreateBrowserOptions { InitialUrl = new NavigateUrl(url), OwnerPluginId = PluginId });
        Core.GuiManager.HostManager.AddControl(m_lastWebTab, GUI.WebTab, url);
      }
      return m_lastWebTab;
    }
    #endregion

    public IWebTab AddWebTab(CreateBrowserOptions createOptions)
    {
      return CreateWebTab(createOptions, null);
    }

    public IWebTab CreateWebTab(CreateBrowserOptions createOptions, WorkspaceItemState state)
    {
      // Only SettingsRequested, DefaultPageChanged and DocumentCompleted are wired. None are
      // unsubscribed, so the manager keeps every created tab alive through these handlers.
      var webTab = new WebBrowserTab(Core, createOptions);
      webTab.SettingsRequested += OnWebTabSettingsRequested;
      webTab.DefaultPageChanged += OnWebBrowserDefaultPageChanged;
      webTab.DocumentCompleted += OnWebTabDocumentCompleted;
      return webTab;
    }
    #region Events
    private void OnWebBrowserDefaultPageChanged(object sender, NavigateUrl url)
    {
      Core.SendTransaction(
        new InternalTransaction(
          new TabEventArgs(this, InternalTransactionEventType.WebBrowserDefaultPageChanged, url)));
    }

    private void OnWebTabDocumentCompleted(object sender, EventArgs e)
    {
      // This is the only place m_lastWebTab is set. A closed tab stays referenced here until
      // another tab completes a document.
      m_lastWebTab = sender as WebBrowserTab;
    }

    private void OnWebTabSettingsRequested(object sender, EventArgs e)
    {
      PluginSettings.OpenDialog(((WebBrowserTab)sender).Site, Core);
    }

    private void OnWebTabClosed(IWebTab webTab)
    {
    }

    #endregion
  }
}
