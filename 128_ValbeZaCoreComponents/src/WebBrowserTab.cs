/*
 * Hosts one browser component in a tab with a navigation bar (back, forward, reload, address box
 * with favourites, mute toggle) and keeps the bar, the window title and the address box in step
 * with the browser's events. The constructor creates the browser through the
 * IBrowserComponentManager plugin and wires its events; navigation to the start page waits until
 * the tab is first shown. Navigation requests pass through NavigateToUrl and Navigate, while
 * OnNavigateComplete records the page shown in CurrentSource, which the favourite button and Save
 * read. The favourites list may be shared with the creator, and each change raises
 * FavoritesChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.CoreComponents.WebBrowser;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents
{

  internal sealed partial class WebBrowserTab : AlroniaBaseUserControl, IWebTab
  {
    #region Fields

    private IBrowserComponent m_browser;
    private ICore m_core;
    /// <summary>
    /// Owner plugin id written by Save, so a restored tab is handed back to the same plugin.
    /// </summary>
    private Guid m_uniqueId;

    private NavigateUrl m_defaultPage;
    private NavigateUrl m_startPage;

    // This variable prevents that the form gets resized infinetly
    private bool m_formIsResizing;

    // Memory for going "forward" and "backward" through the visited
    // pages
    private bool m_backAndForwardList;
    /// <summary>
    /// The first Navigated event is not added here; every later one is (see m_backAndForwardList).
    /// </summary>
    private IList<NavigateUrl> m_visitedPages;

    private bool m_isNavigating;

    /// <summary>
    /// The favourite pages: the options' list when the creator hands one in (it sees the changes), else the tab's own.
    /// </summary>
    private readonly IList<NavigateUrl> m_favorites;

    #endregion

    #region Events

    public event EventHandler SettingsRequested;
    public event EventHandler<NavigateUrl> DefaultPageChanged;
    public event EventHandler DocumentCompleted;
    public event EventHandler FavoritesChanged;

    /// <summary>
    /// Closing the tab is reported as disposal of the control.
    /// </summary>
    event EventHandler IWebTab.Closed
    {
      add
      {
        Disposed +=value;
      }
      remove
      {
        Disposed -=value;
      }
    }


    #endregion

    #region Properties

    public NavigateUrl CurrentSource { get; private set; }

    #endregion

    public WebBrowserTab(ICore core, CreateBrowserOptions options)
    {
      InitializeComponent();

      m_core = core;
      // Without options or an owner id, the tab belongs to the web tab manager.
      m_uniqueId = options?.OwnerPluginId ?? WebTabManager.PluginId;

      m_browser = core.Plugins.GetPlugin<IBrowserComponentManager>().CreateBrowser(m_core, options);
      // The browser starts muted here, whatever the options hold.
      m_browser.IsMuted = true;

      m_browser.MuteStateChanged += OnIsMutedChanged;
      m_browser.Navigated += OnNavigateComplete;
      // Each completed document is passed on to listeners of DocumentCompleted, which the tab
      // manager uses to pick the tab for later navigation.
      m_browser.DocumentCompleted += (sender, uri) => OnDocumentCompleted(sender, true);
      m_browser.LoadError += (sender, message) => OnNavigateError(sender, m_browser.Uri);
      m_browser.CanGoBackChanged += (sender, canGoBack) => UpdateNavigationParameters();
      m_browser.CanGoForwardChanged += (sender, canGoForward) => UpdateNavigationParameters();

      PnlNative.Controls.Add(m_browser.Control);
      // The page follows the panel's size; nothing else resizes the browser.
      PnlNative.Resize += (sender, e) => { m_formIsResizing = true; OnParentResizeEnd(sender, e); };

      // Set after the Resize handler is attached, so a resize can only reach the browser through
      // that handler.
      m_formIsResizing = false;

      m_visitedPages = new List<NavigateUrl>();

      m_startPage = options?.InitialUrl;
      m_favorites = options?.Favorites ?? new List<NavigateUrl>();
      CreateFavoriteList();
      UpdateNavigationParameters();
      // Stores the page chosen by the Set Default Page command so GetDefaultPage can return it.
      DefaultPageChanged += (sender, page) => m_defaultPage = page;

      StrategoColorizer.Colorize(this);
    }

    protected override void OnFirstTimeShow(EventArgs e)
    {
      base.OnFirstTimeShow(e);

      // CurrentSource is set before any navigation finishes, so the favourite button has a page to
      // act on at once.
      CurrentSource = m_startPage;
      if (m_startPage != null)
        NavigateToUrl(m_startPage);
    }

    #region Properties

    public NavigateUrl CurrentUrl => new NavigateUrl(m_browser.Address);

    #endregion

    #region Methods 

    public IBrowserComponent GetBrowser()
    {
      return m_browser;
    }

    /// <summary>
    /// If the browser is busy, this call only stops the current load and returns; the
    /// requested url is dropped and must be sent again.
    /// </summary>
    public void Navigate(string url)
    {
      // check whether the browser is currently busy
      if (m_browser.IsLoading)
      {
        var form = FindForm();
        if(form != null) form.Cursor = Cursors.Default;
        m_browser.Stop();
      }
      else
      {
        string newText;
        // If the url points to a plugin view, show the start page instead
        if (UrlIdExtractor.IscorrectAtViewUrl(url, GetBrowser().PluginsId))
        {
          if (GetBrowser().PluginsId != Guid.Empty)
            m_browser.Navigate(m_startPage.OriginalUrl);
          CbUrl.Text = m_startPage.OriginalUrl;
          // The plugin owner ids of the requested url are appended so they stay visible in the
          // box.
          CbUrl.Text += UrlIdExtractor.GetPluginsOwnerIdsAsString(url);
          newText = WebTabTextResource.URL_PlaceHolder;
        }
        else
        {
          // at this point, we know that the URL isn't empty because
          // the navigate button and the URL enter event handler
          // check this beforehand
          m_browser.Navigate(url);

          newText = url;
        }

        DelegateToFormText(newText);
      }
    }

    private void DelegateToFormText(string newText)
    {
      Action action = () =>
      {
        var form = FindForm();
        if(form != null) form.Text = newText;
      };
      // Invoke runs the title change on the control's UI thread, which needs the control's handle
      // to exist.
      Invoke(action, null);
    }

    public void OnFavoriteUrlsChanged()
    {
      FavoritesChanged?.Invoke(this, EventArgs.Empty);
      // Prevent further Events, that is too much for some old PCs
      if (Disposing || IsDisposed)
        return;
    }

    /// <summary>
    /// The address box lists the favourites; View Favorites opens the one chosen there.
    /// </summary>
    private void CreateFavoriteList()
    {
      // Clearing the items can change the box text, so the typed address is kept and put back
      // afterwards.
      var text = CbUrl.Text;
      CbUrl.Items.Clear();
      foreach (var favorite in m_favorites)
        CbUrl.Items.Add(favorite.OriginalUrl);
      CbUrl.Text = text;
      UpdateFavoriteList(m_favorites);
    }

    private void DeleteCurrentViewedSource()
    {
      var current = CurrentSource;
      // Walks backwards so RemoveAt does not skip entries; every copy is removed, e.g. [a, b, a]
      // with a shown gives [b].
      for (var i = m_favorites.Count - 1; i >= 0; i--)
        if (m_favorites[i].Equals(current))
          m_favorites.RemoveAt(i);
    }

    private void ProcessNavigationOfSelectedItem()
    {
      // Clears the resize flag, so a panel resize already pending does not resize the browser
      // again.
      m_formIsResizing = false;
      var url = GetOpenUrl();

      if (url == null) {
        return;
      }

      if (Parent is Form) {
        Parent.Text = url.OriginalUrl;
      }

      NavigateToUrl(url);
    }

    private void VisitStartPage(Exception e, string url)
    {
      var form = FindForm();
      if (form != null)
        form.Cursor = Cursors.Default;

      // Falls back to the start page, carrying over the plugin owner ids of the failed url.
      OpenInBrowser(m_startPage.OriginalUrl + UrlIdExtractor.GetPluginsOwnerIdsAsString(url));

      MessageBox.Show(
        String.Format(WebTabTextResource.ErrorBrowseUrl + Environment.NewLine + "Error message: {1} ",
        		new object[] {
        			url,
        			e is System.Runtime.InteropServices.COMException
        				? WebTabTextResource.BrowserComponent_ErrorWebUrlNotFound
        				: e.ToString()
        		}),
        WebTabTextResource.WebUrlLoadError,
        MessageBoxButtons.OK);

    }

    private void UpdateFavoriteList(IList<NavigateUrl> favorites)
    {
      if (favorites == null || favorites.Count < 1)
        BtnViewFavorites.Enabled = false;
      else
        BtnViewFavorites.Enabled = true;
    }

    /// <summary>
    /// Back and forward follow the browser's history; a page can be marked as favourite once the box holds an address.
    /// </summary>
    private void UpdateNavigationParameters()
    {
      // m_browser is null before the constructor creates it and after Dispose, while address box
      // text changes can still arrive.
      if (m_browser == null)
        return;
      BtnGoBack.Enabled = m_browser.CanGoBack;
      BtnGoForward.Enabled = m_browser.CanGoForward;
      BtnFavoriten.Enabled = CbUrl.Text != String.Empty;
    }

    /// <summary>
    /// Used by reload and Enter; unlike GetOpenUrl it also passes a LinkBrowser.
    /// </summary>
    private NavigateUrl GetUrl()
    {
      if (CbUrl.Text == String.Empty)
        return null;

      // The address is used as typed: paths and query values can be case-sensitive.
      return new NavigateUrl(CbUrl.Text, GetBrowser().PluginsId, new LinkBrowser());
    }

    private void SetNavigating(bool isNavigating)
    {
      m_isNavigating = isNavigating;
    }

    private void RefreshPageListAndNavigateTo(NavigateUrl url)
    {
      m_visitedPages.Add(url);
      NavigateToUrl(url);
    }

    private void NavigateToUrl(NavigateUrl url)
    {
      // The box is set first so Navigate reads exactly the text shown.
      CbUrl.Text = url.OriginalUrl;
      Navigate(CbUrl.Text);
    }

    public IEnumerable<IWorkspaceItem> SubItems => Enumerable.Empty<IWorkspaceItem>();

    public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
    {
      var sTate = new WebBrowserWorkspaceItemState
      {
        OwnerPluginID = m_uniqueId,
        NavigateUrl = CurrentUrl,
        IsMuted = m_browser.IsMuted,
        ControlSize = Size
      };

      // For a plugin view the saved address is cut before "/plugin?id=", e.g. "x/plugin?id=7" is
      // saved as "x", so a restored tab opens the page without the view.
      if (m_browser.PluginsId != Guid.Empty)
        sTate.NavigateUrl = new NavigateUrl(sTate.NavigateUrl.OriginalUrl.Split(new[] {"/plugin?id="}, StringSplitOptions.None)[0]);
      
      return sTate;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (m_browser != null)
        {
          m_browser.Dispose();
          // Set to null so handlers running after disposal see no browser.
          m_browser = null;
        }
      }
      base.Dispose(disposing);
    }

    #region EventHandlers

    #region m_browser

    private void OnDocumentCompleted(object sender, bool args)
    {
      DocumentCompleted?.Invoke(this, EventArgs.Empty);
    }

    private void OnLoadingStateChanged(object sender, bool isLoading)
    {
    }

    private void OnNavigateError(object sender, System.Uri e)
    {
      m_core.Log?.Info(InfoLogLevel.Warning, Name, WebTabTextResource.ErrorBrowseUrl);
      // Only the path of the failed address is passed on, so its plugin owner ids are what the
      // start page gets.
      VisitStartPage(new Exception(e.ToString()), e.AbsolutePath);
    }

    private void OnNavigateComplete(object sender, System.Uri e)
    {
      m_core.Log?.Info(InfoLogLevel.Info, Name, String.Format(WebTabTextResource.Browsing, e.AbsoluteUri));

      var url = new NavigateUrl(e.AbsoluteUri);
      CurrentSource = url;

      // m_backAndForwardList starts false: the first completed navigation only sets it, later ones
      // are recorded.
      if (m_backAndForwardList)
        m_visitedPages.Add(url);
      else
        m_backAndForwardList = true;

      CbUrl.Text = url.OriginalUrl;
      m_browser.Text = url.OriginalUrl;

      Cursor = Cursors.Default;
      // The parent's title is only changed while tab and parent are still alive, since this event
      // can arrive while the tab closes.
      if (!IsDisposed && !Disposing && Parent != null && !Parent.IsDisposed)
        Parent.Text = url.OriginalUrl;
    }


    private void OnIsMutedChanged(object sender, bool isMuted)
    {
      // The icon shows the state the button will switch to.
      ChBoxIsMuted.FontAwesomeUI = isMuted ? Fonts.FASpeakerSolid : Fonts.FASpeakerMuteSolid;
    }

    #endregion

    private void BtnGoBackClick(object sender, EventArgs e)
    {
      if (m_browser.CanGoBack)
        m_browser.GoBack();
    }

    private void BtnGoForwardClick(object sender, EventArgs e)
    {
      if (m_browser.CanGoForward)
        m_browser.GoForward();
    }

    private void BtnRefreshClick(object sender, EventArgs e)
    {
      var url = GetUrl();

      if (url == null)
        return;

      if (Parent is Form)
        Parent.Text = url.OriginalUrl;

      NavigateToUrl(url);
    }

    /// <summary>
    /// Marks the page shown as favourite, or, when it is one already, takes it off the favourites.
    /// </summary>
    private void BtnFavoritenClick(object sender, EventArgs e)
    {
      if (CurrentSource == null)
        return;
      // Toggles: a page already listed is removed (all its copies), otherwise it is added once.
      if (m_favorites.Contains(CurrentSource))
        DeleteCurrentViewedSource();
      else
        m_favorites.Add(CurrentSource);
      // Rebuilds the box items and the view button state, then tells listeners of the shared list.
      CreateFavoriteList();
      OnFavoriteUrlsChanged();
    }

    private void CbUrlTextChanged(object sender, EventArgs e)
    {
      // The favourite button is enabled only while the box holds text.
      UpdateNavigationParameters();
    }

    private void CbUrlKeyDown(object sender, KeyEventArgs e)
    {
      // Enter in the address box navigates as the navigate button does.
      if (e.KeyCode == Keys.Enter)
        BtnRefreshClick(sender, e);
    }

    private NavigateUrl GetOpenUrl()
    {
      if (CbUrl.Text == String.Empty)
        return null;

      return new NavigateUrl(CbUrl.Text, m_browser.PluginsId);
    }

    private void OpenInBrowser(string url)
    {
      Cursor = Cursors.AppStarting;

      Navigate(url);

      Cursor = Cursors.Default;
    }

    private void OnMuteButtonCheckedStateChanged(object sender, NListBoxItemEventArgs e)
    {
      var optionButton = (NOptionButton)sender;
      // A checked button means muted.
      m_browser.IsMuted = optionButton.Checked;
    }

    private void BtnViewFavoritesClick(object sender, EventArgs e)
    {
      ProcessNavigationOfSelectedItem();
    }

    private void OnParentResizeEnd(object sender, EventArgs e)
    {
      if (IsDisposed)
        return;

      // The flag is set by the panel's Resize handler just before this call and cleared after, so
      // each panel resize reaches the browser once.
      if (m_formIsResizing)
      {
        m_browser.Resize(PnlNative.Width, PnlNative.Height);
        m_formIsResizing = false;
      }
    }

    private void OnSetDefaultPageCommand(object sender, CommandEventArgs e)
    {
      // Raised only when the box differs from the start page; with no start page any box text
      // counts as different.
      if (m_startPage?.OriginalUrl != CbUrl.Text)
        DefaultPageChanged?.Invoke(this, new NavigateUrl(CbUrl.Text, m_browser.PluginsId));
    }

    private NavigateUrl GetDefaultPage()
    {
      return m_defaultPage;
    }

    private NavigateUrl GetStartPage()
    {
      return m_startPage;
    }

    private void OnSettingsCommand(object sender, CommandEventArgs e)
    {
      SettingsRequested?.Invoke(this, EventArgs.Empty);
    }
    #endregion

  }

}
