using System.Drawing;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Row colours of the order statuses shown in the panels.
    /// </summary>
    internal static class LanguageHelper
    {
        public static Color TranslateStatus2Color(string status)
        {
            switch (status)
            {
                case "Filled":
                    return Color.PaleGreen;
                case "Partially filled":
                    return Color.LightYellow;
                case "Cancelled":
                case "Canceled":
                    return Color.LightGray;
                case "Rejected":
                    return Color.LightSalmon;
                default:
                    return SystemColors.Window;
            }
        }
    }
}
