/*
 * Loads ads from the configuration server once the core reports it has loaded, and serves them by
 * holder. Init subscribes to the core's Loaded event, so it must run before that event fires. The
 * handler checks the license, fetches the "ads" configuration string and parses it as XML. It
 * turns the enabled entries into ads, keeps those active at that moment, and groups them by
 * Generator into a dictionary that every access locks. GetAds, GetRandomAd and GetAd read only
 * that dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;

namespace ValbeZa.CoreComponents.Ads
{
    /// <summary>
    /// Manages the Ads component.
    /// </summary>
    public class AdsManager : PluginBaseImpl, IAdsManager
    {
        /// <summary>
        /// Its TimeSpan, or null when the field itself is null, is passed as the expiry of the
        /// configuration request.
        /// </summary>
        private readonly CacheExpiryInTimeSpan urlCacheExpiry;
        /// <summary>
        /// Holds every enabled ad from the latest configuration and is rebuilt on each reload; only
        /// its currently active subset reaches the cache.
        /// </summary>
        private readonly HashSet<IAd> allAds = new HashSet<IAd>();
        private readonly TimeSpan updateInterval;
        /// <summary>
        /// Keyed by Generator; every read and write locks this dictionary.
        /// </summary>
        private readonly Dictionary<string, List<IAd>> cache = new Dictionary<string, List<IAd>>();
        private readonly Random random = new Random();

        public override string Name
        {
            get { return "AdsManager"; }
        }

        public override Guid Id
        {
            get { return new Guid("b5c814ee-ee4a-4c3d-9fc8-f590ed83cc4a"); }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            core.Loaded += OnApplicationReady;
        }

        public override void Unload()
        {
            Core.Loaded -= OnApplicationReady;
        }

        private async void OnApplicationReady(object sender, EventArgs e)
        {
            await UpdateConfigurationAndRefreshUrls();
        }

        private async void OnNewAdsConfigurationSeen(object sender, EventArgs e)
        {
            await UpdateConfigurationAndRefreshUrls();
        }

        private void UpdateLicense(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An invalid license or an empty response returns before the cache is touched, so
        /// previously cached ads stay served.
        /// </summary>
        private async Task UpdateConfigurationAndRefreshUrls()
        {
            if (!LicenseContext.IsCaldeBexLicenseValid)
            {
                return;
            }

            // The ads are the "ads" item of the configuration server; none comes without a connection to it.
            var response = await Core.ConfigurationManager.GetConfigurationAsync("ads", urlCacheExpiry?.TimeSpan);
            if (string.IsNullOrEmpty(response))
            {
                return;
            }

            // A missing Ads list becomes an empty one, which empties both allAds and the cache.
            await CacheAllAdsFromConfig(LoadConfig(response).Ads ?? new List<AdConfiguration>());
        }

        private async Task CacheAllAdsFromConfig(IEnumerable<AdConfiguration> adConfigs)
        {
            allAds.Clear();
            var version = new Version(PluginProperties.Version);
            // The base edition is the free one; an ad that shows in the paid version too counts as free for all.
            foreach (var config in adConfigs.Where(c => c.Enabled))
            {
                // A null LicenseValidator makes the null-conditional compare false, so only
                // ShowInPayedVersion decides the flag.
                allAds.Add(new Ad(config, Core.LicenseValidator?.IsBaseExact == true || config.ShowInPayedVersion, version));
            }

            // Clearing first drops generators that no longer appear in the new configuration.
            lock (cache)
            {
                cache.Clear();
            }
            // Whether an ad is active is checked once here, at load time, not on each lookup.
            var activeAds = new HashSet<IAd>(allAds.Where(x => x.IsActiveDuringCurrentTime()));

            // Prepare the ad name -> ads collection
            foreach (var group in activeAds.GroupBy(x => x.Generator))
            {
                SetAdsToCache(group.Key, group);
            }
        }

        private void EnsureAdsAreLoadedFromFile()
        {
        }

        private void ValidateAndStartCaching()
        {
        }

        private void SetAdsToCache(string key, IEnumerable<IAd> activeAds)
        {
            lock (cache)
            {
                cache[key] = activeAds.ToList();
            }
        }

        private AdsConfiguration LoadConfig(string response)
        {
            using (var reader = new StringReader(response))
            using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (AdsConfiguration)Serializer().Deserialize(xmlReader);
            }
        }

        private static XmlSerializer Serializer()
        {
            return new XmlSerializer(typeof(AdsConfiguration));
        }

        /// <summary>
        /// The cached active ads that show in the holder.
        /// </summary>
        public IEnumerable<IAd> GetAds(AdHolder holder)
        {
            lock (cache)
            {
                // Returns a new list, so callers enumerate it outside the lock.
                return cache.Values.SelectMany(x => x).Where(x => x.Holder.Contains(holder)).ToList();
            }
        }

        public IAd GetRandomAd(AdHolder holder)
        {
            var ads = GetAds(holder).ToList();
            // Next(Count) yields an index from 0 to Count-1, e.g. 0, 1 or 2 for three ads; with no
            // ads the result is null.
            return ads.Count == 0 ? null : ads[random.Next(ads.Count)];
        }

        public IAd GetAd(AdHolder holder)
        {
            // Takes the first ad in dictionary-then-list order, or null when none match.
            return GetAds(holder).FirstOrDefault();
        }

        public AdsManager()
        {
        }
    }
}
