using System.Windows;

namespace ValbeZa.Plugins
{
    public interface IZendaRiaAnalyticsSettings
    {
        /// <summary>
        /// Remove chart watermark on sharing
        /// </summary>
        bool RemoveChartWatermarkOnSharing { get; set; }
    }
}
