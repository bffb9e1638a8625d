using System.Drawing;

namespace CS
{
    /// <summary>
    /// The controls' colour scheme: the colours the renderers and pop-ups of the controls paint with.
    /// </summary>
    public static class CSFactory
    {
        public static CSSettings Settings { get; } = new CSSettings();
    }

    public sealed class CSSettings
    {
        /// <summary>
        /// Back colour of a pop-up menu's item under the mouse.
        /// </summary>
        public Color PopupExMenuHoveredColor { get; set; } = SystemColors.MenuHighlight;
    }
}
