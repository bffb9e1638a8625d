/*
 * Holds analytics-sharing preferences; both flags read true and ignore assignments, so the backing
 * fields never change what callers see.
 */
namespace ValmeTor.PreferenceManager
{
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    public sealed class ZendaRiaAnalyticsSettings : SettingsBase<IZendaRiaAnalyticsSettings>, IZendaRiaAnalyticsSettings
    {
        private bool _uploadTradeAnalytics;
        private bool _removeChartWatermarkOnSharing;
        public bool UploadTradeAnalytics { get => true; set { } }
        public bool RemoveChartWatermarkOnSharing { get => true; set { } }
    }
}
