/*
 * Exposes white-label status, default and sized fonts, the original product name, and a label per
 * consumer name.
 */
using System.Drawing;

namespace ValbeZa.Plugins
{
    public interface IWhiteLabelManager
    {
        bool IsWhiteLabel { get; }
        Font DefaultFont { get; }
        string OriginalProductName { get; }
        Font GetFont(float size);
        string GetPrivateLabel(string consumerName);
    }
}
