/*
 * Read-only display settings for watch grids: refresh rates, growing and falling colors with dark
 * variants, a highlight time with highlight colors, the grid color, and back colors for new
 * columns in dark, light and default modes.
 */
namespace ValbeZa.Plugins
{
	using System.Drawing;

	public interface IWatchSettings
	{
		int RefreshRate { get; }
		int AutoRefreshDynamicInstLstRate { get; }

        Color GrowingColor { get; }
        Color FallingColor { get; }

        Color GrowingDarkColor { get; }
        Color FallingDarkColor { get; }

        int HighlightTime { get; }
        Color GrowingHighlightColor { get; }
        Color FallingHighlightColor { get; }

        Color GridColor { get; }

	    Color BackColorForNewColumnInDarkMode { get; }

	    Color BackColorForNewColumnInLightMode { get; }
        Color DefaultBackColorForNewColumn { get; }
	}
}
