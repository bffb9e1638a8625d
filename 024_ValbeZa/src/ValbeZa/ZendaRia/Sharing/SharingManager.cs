using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TraderProfiles;
using RestSharp;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ZendaRia.ZendaRiaServices;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;

namespace ValbeZa.ZendaRia.Sharing
{
    /// <summary>
    /// The community's sharing: the places a user shares into (the public place, the user's account, groups and
    /// webinars from the service), the shared data kept for charts, and which orders and trades went into which post.
    /// Calls to the service carry the signed-in user's token; without one the service refuses them.
    /// </summary>
    internal sealed class SharingManager : ISharingManager
    {
        private readonly ZendaRiaApiAuthenticator _authenticator;
        private readonly List<ISharedDataProvider> _providers = new List<ISharedDataProvider>();
        private readonly List<ISharedData> _sharedData = new List<ISharedData>();
        private readonly Dictionary<long, ITradingSharedContent> _sharedPosts = new Dictionary<long, ITradingSharedContent>();
        private readonly Dictionary<long, List<IZendaRiaDocument>> _documents = new Dictionary<long, List<IZendaRiaDocument>>();
        private readonly Dictionary<long, List<IZendaRiaComment>> _comments = new Dictionary<long, List<IZendaRiaComment>>();
        private readonly HashSet<long> _subscribedSetups = new HashSet<long>();
        private TraderProfile _profile;

        public SharingManager(ZendaRiaApiAuthenticator authenticator)
        {
            _authenticator = authenticator;
            _authenticator.StatusChanged += (s, e) => ConnectionStatusChanged?.Invoke(this, new EventArgs<ZendaRiaConnectionStatus>(ConnectionStatus));
        }

        public event EventHandler<EventArgs<ZendaRiaConnectionStatus>> ConnectionStatusChanged;
        public event EventHandler<SharedDataChangedEventArgs> SharedDataChanged;
        public event EventHandler<SharedDataEventArgs> SharedDataDismissed;
        public event EventHandler<SharedDataEventArgs> NewSharedData;
        public event EventHandler<OrderEventArgs> OrderShared;
        public event EventHandler<TradeEventArgs> TradeShared;
        public event EventHandler SharingSourcesLoaded;

        public ZendaRiaConnectionStatus ConnectionStatus => _authenticator.GetZendaRiaConnectionStatus();

        internal bool IsSignedIn => _authenticator.IsAuthenticated;

        internal ICore Core => _authenticator.Core;

        internal IEnumerable<ISharedData> SharedData
        {
            get { lock (_sharedData) return _sharedData.ToArray(); }
        }

        public IEnumerable<ISharedDataProvider> Providers => _providers.ToArray();

        public void RegisterProvider(ISharedDataProvider provider)
        {
            if (!_providers.Contains(provider))
                _providers.Add(provider);
        }

        /// <summary>
        /// The signed-in user's profile says whether the user may share to public; nobody else may.
        /// </summary>
        public bool CanShareToPublic()
        {
            return IsSignedIn && _profile != null && _profile.IsShareToPublicAllowed;
        }

        /// <summary>
        /// The user's own account; none while nobody is signed in.
        /// </summary>
        public async Task<ISharingSource> GetMySharingSourceAsync()
        {
            if (!IsSignedIn)
                return null;
            _profile = (await SendAsync(new RestRequest("api/users/api-resource-owner", Method.GET)).ConfigureAwait(false)).ToObject<TraderProfile>();
            return new ZendaRiaSharingSource(this, SharingSourceType.Account, _profile.Id, _profile.Name);
        }

        public Task<ISharingSource> GetPublicSharingSourceAsync()
        {
            return Task.FromResult<ISharingSource>(new ZendaRiaSharingSource(this, SharingSourceType.Public, 0, "Public"));
        }

        public async Task<IEnumerable<ISharingSource>> GetReceivingSourcesAsync(bool includeWebinars = false)
        {
            var output = new List<ISharingSource>();
            foreach (var source in await GetSharingSourcesAsync(includeWebinars, true, true).ConfigureAwait(false))
                if (await source.CanReceiveFromAsync().ConfigureAwait(false))
                    output.Add(source);
            return output;
        }

        /// <summary>
        /// The public place whenever asked for; the user's account, groups and (if asked for) webinars only for a
        /// signed-in user, as the service lists them.
        /// </summary>
        public async Task<IEnumerable<ISharingSource>> GetSharingSourcesAsync(bool includeWebinars, bool includeMe, bool includePublic)
        {
            var output = new List<ISharingSource>();
            if (includePublic)
                output.Add(await GetPublicSharingSourceAsync().ConfigureAwait(false));
            if (IsSignedIn)
            {
                var me = await GetMySharingSourceAsync().ConfigureAwait(false);
                if (includeMe)
                    output.Add(me);
                output.AddRange(await GetListedSourcesAsync("api/groups", SharingSourceType.Group).ConfigureAwait(false));
                if (includeWebinars)
                    output.AddRange(await GetListedSourcesAsync("api/webinars", SharingSourceType.Webinar).ConfigureAwait(false));
            }
            SharingSourcesLoaded?.Invoke(this, EventArgs.Empty);
            return output;
        }

        private async Task<IEnumerable<ISharingSource>> GetListedSourcesAsync(string path, SharingSourceType type)
        {
            var list = await SendAsync(new RestRequest(path, Method.GET)).ConfigureAwait(false);
            return ((JArray)list["data"]).Select(item => new ZendaRiaSharingSource(this, type, (long)item["id"], (string)item["name"])).ToArray();
        }

        public string GetSharingSourcesForTrade(ITradingTrade trade)
        {
            return string.Join(", ", GetTradePostIdWithSourceId(trade.Id).Select(p => p.SourceId).Distinct());
        }

        public string GetSharingSourcesForOrder(ITradingOrder trade)
        {
            return string.Join(", ", _sharedPosts.Where(p => p.Value.OrderIds.Contains(trade.Id)).Select(p => p.Key));
        }

        /// <summary>
        /// The shared data kept here, narrowed to the instrument and time frame when given. Nothing is fetched, so
        /// the cache flag changes nothing.
        /// </summary>
        public Task<IEnumerable<ISharedData>> GetSharedDataAsync(bool useCache, IInstrument instrument = null, ITimeFrame tf = null)
        {
            var output = SharedData.Where(d => instrument == null || (d as ISharedInstrDepData)?.Instrument == instrument)
                .Where(d => tf == null || Equals((d as ISharedInstrTfDepData)?.TimeFrame, tf));
            return Task.FromResult<IEnumerable<ISharedData>>(output.ToArray());
        }

        public bool IsTradeShared(ITradingTrade trade)
        {
            return _sharedPosts.Values.Any(c => c.TradeId == trade.Id);
        }

        public void DismissSharedData(ISharedData sharedData)
        {
            lock (_sharedData)
                _sharedData.Remove(sharedData);
            SharedDataDismissed?.Invoke(this, new SharedDataEventArgs(sharedData));
        }

        /// <summary>
        /// Replaces the old data with the new one; with no old data the new one is added as new shared data.
        /// </summary>
        public void ChangeSharedData(ISharedData oldSharedData, ISharedData newSharedData)
        {
            int index;
            lock (_sharedData)
            {
                index = _sharedData.IndexOf(oldSharedData);
                if (index < 0)
                    _sharedData.Add(newSharedData);
                else
                    _sharedData[index] = newSharedData;
            }
            if (index < 0)
                NewSharedData?.Invoke(this, new SharedDataEventArgs(newSharedData));
            else
                SharedDataChanged?.Invoke(this, new SharedDataChangedEventArgs(newSharedData, oldSharedData));
        }

        /// <summary>
        /// Links the post with the orders and trade of its trading content.
        /// </summary>
        public void MarkTradingDataAsShared(ISocialNetworkPost post, long postId)
        {
            if (post.Document is ITradingSharedContent content)
                _sharedPosts[postId] = content;
        }

        public long GetSharedSetupId(ITradingSharedContent setup, ISharingSource source)
        {
            return _sharedPosts.FirstOrDefault(p => p.Value == setup).Key;
        }

        public void SubscribeSetupUpdate(long postId)
        {
            _subscribedSetups.Add(postId);
        }

        public IEnumerable<int> GetOrderIdByPostId(long sharedDataPostId)
        {
            return _sharedPosts.TryGetValue(sharedDataPostId, out var content) ? content.OrderIds : new int[0];
        }

        public IEnumerable<int> GetTradeIdByPostId(long sharedDataPostId)
        {
            return _sharedPosts.TryGetValue(sharedDataPostId, out var content) ? new[] { content.TradeId } : new int[0];
        }

        public bool IsSharedTradesRunning()
        {
            return _subscribedSetups.Count > 0;
        }

        public Task<ISharedData> GetLatestDocumentRevisionInPostAsync(long postId)
        {
            return Task.FromResult(SharedData.Where(d => d.PostId == postId).OrderByDescending(d => d.RevisionVersion).FirstOrDefault());
        }

        public List<IZendaRiaDocument> GetCachedDocument(long groupId)
        {
            return _documents.TryGetValue(groupId, out var docs) ? docs : null;
        }

        public void UpdateCachedDocument(long groupId, List<IZendaRiaDocument> docs)
        {
            _documents[groupId] = docs;
        }

        public List<IZendaRiaComment> GetCachedPostComment(long postId)
        {
            return _comments.TryGetValue(postId, out var comments) ? comments : null;
        }

        public void UpdateCachedPostComment(long postId, List<IZendaRiaComment> docs)
        {
            _comments[postId] = docs;
        }

        /// <summary>
        /// The posts the trade went into; this manager does not know their sources, so each source id is 0.
        /// </summary>
        public List<PostSource> GetTradePostIdWithSourceId(int tradeId)
        {
            return _sharedPosts.Where(p => p.Value.TradeId == tradeId).Select(p => new PostSource(p.Key, 0)).ToList();
        }

        // Nothing in the build shares signals through the community.
        public Task<bool> ShareSignalAsync(ISharedSignal content, IEnumerable<ISocialChannel> socialChannels) => throw new NotSupportedException();
        public void ShowShareSignalLimitsExceeded() => throw new NotSupportedException();

        /// <summary>
        /// Sends the request to the community service with the signed-in user's token and returns the reply's JSON.
        /// A refusal throws: 401 as ZendaRiaAuthServiceException, 403 as ZendaRiaAccessDeniedException, others as
        /// ZendaRiaServiceException, each with the service's message.
        /// </summary>
        internal async Task<JObject> SendAsync(RestRequest request)
        {
            var token = _authenticator.Token;
            if (token != null)
                request.AddHeader("Authorization", $"Bearer {token.AccessToken}");
            var response = await new RestClient(_authenticator.ServiceUri).ExecuteTaskAsync(request).ConfigureAwait(false);
            var body = ZendaRiaApiAuthenticator.ParseBody(response.Content);
            if (response.IsSuccessful)
                return body ?? new JObject();

            var reason = (string)body?["message"] ?? response.ErrorMessage ?? response.StatusDescription;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new ZendaRiaAuthServiceException(reason);
            if (response.StatusCode == HttpStatusCode.Forbidden)
                throw new ZendaRiaAccessDeniedException(reason);
            throw new ZendaRiaServiceException(reason);
        }
    }
}
