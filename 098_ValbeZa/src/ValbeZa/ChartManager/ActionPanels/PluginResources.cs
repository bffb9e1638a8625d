using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The chart manager's strings by resource key (ChartActionBarControl, ValmeTorControl); a key whose resource
    /// isn't shipped reads as the key itself.
    /// </summary>
    internal static class PluginResources
    {
        public static string GetString(string key)
        {
            return global::ValbeZa.ChartManager.Properties.Resources.ResourceManager.GetString(key) ?? key;
        }
    }

    /// <summary>
    /// The chart manager's images by name; one that isn't shipped is null (no image).
    /// </summary>
    internal static class ChartManagerResources
    {
        public static Image Img_Disabled => Get(nameof(Img_Disabled));
        public static Image Img_CloseAllOrders_22x22 => Get(nameof(Img_CloseAllOrders_22x22));
        public static Image Img_Versuch_Traden_22x22 => Get(nameof(Img_Versuch_Traden_22x22));
        public static Image Img_ClosePosition_22x22 => Get(nameof(Img_ClosePosition_22x22));
        public static Image Img_DevTrader_22x22 => Get(nameof(Img_DevTrader_22x22));
        public static Image Img_ReversePosition_22x22 => Get(nameof(Img_ReversePosition_22x22));

        private static Image Get(string name)
        {
            return global::ValbeZa.ChartManager.Properties.Resources.ResourceManager.GetObject(name) as Image;
        }
    }

    /// <summary>
    /// Gives a control its text, or a button its tool tip, from the resource of the key.
    /// </summary>
    internal static class ValbeZaDesigner
    {
        public static void SetDynamicResourceText(Control control, string key)
        {
            control.Text = PluginResources.GetString(key);
        }

        public static void SetDynamicTooltipText(Control control, string key)
        {
            (control as NButton)?.ToolTip.SetToolTip(control, PluginResources.GetString(key));
        }
    }
}
