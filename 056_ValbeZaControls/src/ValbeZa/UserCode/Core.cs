using System;
using System.Drawing;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;

namespace ValbeZa.UserCode
{
    /// <summary>
    /// The running core as the account disclaimer reaches it: its theme is the program-wide palette (which 116's
    /// colour manager sets), and a theme change is the palette's change. Internal, so that user code compiled in
    /// this namespace keeps binding <c>Core</c> to the plug-in API's.
    /// </summary>
    internal sealed class Core
    {
        public static Core Instance { get; } = new Core();

        public Theme Theme { get; } = new Theme();

        public event EventHandler ThemeChanged
        {
            add { NUIManager.GlobalPaletteChange += value; }
            remove { NUIManager.GlobalPaletteChange -= value; }
        }
    }

    /// <summary>
    /// The colours of the current theme, read from the program-wide palette.
    /// </summary>
    internal sealed class Theme
    {
        public Color GetColor(ENColorTypes type)
        {
            return type == ENColorTypes.ColBackground ? NUIManager.Palette.ControlBackColor : Color.Empty;
        }
    }
}

namespace ValbeZa.Controls
{
    /// <summary>
    /// The colours a theme gives.
    /// </summary>
    internal enum ENColorTypes
    {
        ColBackground
    }
}
