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
        private readonly CacheExpiryInTimeSpan urlCacheExpiry;
        private readonly HashSet<IAd> allAds = new HashSet<IAd>();
        private readonly TimeSpan updateInterval;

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
        }

        public override void Unload()
        {
        }

        /// <summary>
        /// An async void handler lets the event source return at once, and an exception thrown
        /// after the await is not returned to the event raiser.
        /// </summary>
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

        private async Task UpdateConfigurationAndRefreshUrls()
        {
            // Without a valid licence the configuration is neither updated nor refreshed.
            if (!LicenseContext.IsCaldeBexLicenseValid)
            {
                return;
            }
        }

        private async Task CacheAllAdsFromConfig(IEnumerable<AdConfiguration> adConfigs)
        {
            // Only ads whose IsActiveDuringCurrentTime returns true at this call are grouped, so
            // an ad outside its time window is left out of every slot group until the next
            // refresh.
            var activeAds = new HashSet<IAd>(allAds.Where(x => x.IsActiveDuringCurrentTime()));

            // Prepare the ad name -> ads collection
            foreach (var group in activeAds.GroupBy(x => x.Generator))
            {
                // Each generator value becomes one cache key holding all of that generator's
                // active ads.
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
        }

        private AdsConfiguration LoadConfig(string response)
        {
            // DTD processing is prohibited and no resolver is set, so the configuration text
            // cannot pull in external entities or documents while it is parsed.
            using (var reader = new StringReader(response))
            using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                return (AdsConfiguration)Serializer().Deserialize(xmlReader);
            }
        }

        private static XmlSerializer Serializer()
        {
            // A fresh serializer is built on every call.
            return new XmlSerializer(typeof(AdsConfiguration));
        }

        public IEnumerable<IAd> GetAds(AdHolder holder)
        {
            return new List<IAd>();
        }

        public IAd GetRandomAd(AdHolder holder)
        {
            return null;
        }

        public IAd GetAd(AdHolder holder)
        {
            return null;
        }

        public AdsManager()
        {
        }
    }
}
