/*
 * Settable width and height of a message view, converted to pixels for a given horizontal and
 * vertical DPI.
 */
using System.Drawing;

namespace ValbeZa.Plugins.TelteNor
{
    public interface IMessageViewSize
    {
        float Width { get; set; }

        float Height { get; set; }

        bool IsEmpty { get; }

        SizeF GetSizeInPixels(float dpiX, float dpiY);

    }
}
