using System;
using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The quick trader's sell box: its background unless the settings give another (the quick trader's own).
    /// </summary>
    internal static class SellWidget
    {
        public static readonly Color DefaultBackColor = Color.LightGreen;
    }

    /// <summary>
    /// The quick trader's buy box: its background unless the settings give another (the quick trader's own).
    /// </summary>
    internal static class BuyWidget
    {
        public static readonly Color DefaultBackColor = Color.SkyBlue;
    }

    /// <summary>
    /// The program's palette of the quick trader's texts.
    /// </summary>
    internal static class UltraColors
    {
        public static readonly Color FuchsiaPink = Color.FromArgb(255, 119, 255);
        public static readonly Color MariB = Color.FromArgb(45, 93, 161);
    }

    /// <summary>
    /// Writes the chart manager's errors to the core's log.
    /// </summary>
    internal static class LogUtil
    {
        public static void LogError(string source, string method, Exception exception, bool notify)
        {
            Core.Instance?.Log?.Info(InfoLogLevel.Error, source, "{0}: {1}", method, exception);
        }
    }

    /// <summary>
    /// What a chart template is of: a plain chart.
    /// </summary>
    public enum ChartType
    {
        Chart
    }
}
