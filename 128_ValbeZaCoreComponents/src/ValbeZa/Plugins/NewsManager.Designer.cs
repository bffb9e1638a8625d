using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
  public class NewsManager : PluginBaseImpl, INewsManager
  {
    #region dlg_Event
    /// <summary>Occurs when the DataProvider has changed</summary>
    public event EventHandler ProviderChanged;
    #endregion

    private readonly List<NewsSubscribeDelegate> m_newsSubscribers = new List<NewsSubscribeDelegate>();
    private IDatafeedNews m_datafeed;
    #region Methods

    public override Guid Id => new Guid("330B2873-486C-4138-A071-8BF9EA0F2AD8");
    #region override
    public override string Name => "News Manager";
    #endregion

    #region override


    public override string Description => "Displays WebSite";


    /// <summary>
    /// Follows the connections of the realtime manager; a news datafeed already connected is taken
    /// at once.
    /// </summary>
    public override void Load()
    {
      if (Core.RealtimeManager == null)
        return;
      Core.RealtimeManager.DatafeedConnected += CurrentDataFeed_DatafeedConnected;
      Core.RealtimeManager.DatafeedDisconnected += CurrentDataFeed_DatafeedDisconnected;
      m_datafeed = GetDatafeedManager();
    }


    public override void Unload()
    {
      if (Core.RealtimeManager == null)
        return;
      Core.RealtimeManager.DatafeedConnected -= CurrentDataFeed_DatafeedConnected;
      Core.RealtimeManager.DatafeedDisconnected -= CurrentDataFeed_DatafeedDisconnected;
    }

    #endregion

    public NewsManager()
    {

    }

    #endregion

    #region INewsManager realization

    public DatafeedConnectionStatus? ConnectionStatus => m_datafeed?.ConnectionStatus;

    public Task<List<NewsDescription>> GetNewsAsync(DateTime startDate)
    {
      return m_datafeed?.GetNewsAsync(startDate) ?? Task.FromResult(new List<NewsDescription>());
    }

    public Task<NewsContent> GetNewsBodyAsync(NewsDescription newsDescription)
    {
      return m_datafeed?.GetNewsContentAsync(newsDescription) ?? Task.FromResult<NewsContent>(null);
    }

    /// <summary>
    /// The news the datafeed holds whose securities name the instrument's symbol; none without a news datafeed or
    /// for an unknown instrument.
    /// </summary>
    public async Task<List<NewsDescription>> GetNewsForInstrumentAsync(int instrumentId)
    {
      var instrument = Core.InstrumentManager?.GetInstrument(instrumentId);
      var datafeed = m_datafeed;
      if (instrument == null || datafeed == null)
        return new List<NewsDescription>();
      var news = await datafeed.GetNewsAsync(DateTime.MinValue).ConfigureAwait(false) ?? new List<NewsDescription>();
      return news.Where(n => n.Securities != null && n.Securities.Contains(instrument.Symbol, StringComparer.OrdinalIgnoreCase)).ToList();
    }

    public void SubscribeNews(NewsSubscribeDelegate newsSubscriber)
    {
      m_newsSubscribers.Add(newsSubscriber);
      if (m_datafeed?.ConnectionStatus == DatafeedConnectionStatus.Connected)
        newsSubscriber(new Guid(m_datafeed.Id), true);
    }

    private void CurrentDataFeed_DatafeedDisconnected(object sender, DatafeedDisconnectedEventArgs e)
    {
      var datafeedPlugin = e.Datafeed as IDatafeedNews;

      if (datafeedPlugin == null || datafeedPlugin != m_datafeed)
        return;

      foreach (var newsSubscriber in m_newsSubscribers)
        newsSubscriber(new Guid(datafeedPlugin.Id), false);

      m_datafeed = null;
      ProviderChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Handles the DatafeedConnected event of the DataProvider.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DatafeedConnectedEventArgs"/> instance containing the event data.</param>
    private void CurrentDataFeed_DatafeedConnected(object sender, DatafeedConnectedEventArgs e)
    {
      var datafeedPlugin = e.Datafeed as IDatafeedNews;

      if (datafeedPlugin == null || !datafeedPlugin.SupportNews)
        return;

      m_datafeed = datafeedPlugin;
      foreach (var newsSubscriber in m_newsSubscribers)
        newsSubscriber(new Guid(m_datafeed.Id), true);
      ProviderChanged?.Invoke(this, EventArgs.Empty);
    }

    private void CurrentDataFeed_NewsReceived(object sender, NewsDescription e)
    {
    }

    /// <summary>
    /// Gets the news datafeed of the current connection.
    /// </summary>
    /// <returns>IDatafeedNews.</returns>
    private IDatafeedNews GetDatafeedManager()
    {
        return Core.RealtimeManager.ConnectedConnections.OfType<IDatafeedNews>().FirstOrDefault(datafeed => datafeed.SupportNews);
    }


    #endregion

  }
}
