using System.Drawing;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The colours the action panels (ChartActionBarControl, ValmeTorControl) take: the preset's back, text and theme,
    /// the light back of their radio buttons, and the chart action bar's background of the preset's visual.
    /// </summary>
    internal static class AlroniaColorTable
    {
        public static readonly Color LightBack = SystemColors.ControlLightLight;

        public static readonly ColorPreset Preset = new ColorPreset();

        internal sealed class ColorPreset
        {
            public Color Back => SystemColors.Control;
            public Color Text => SystemColors.ControlText;
            public ControlTheme Theme => StyleProvider.Styles.Theme;
            public ColorVisual Visual { get; } = new ColorVisual();
        }

        internal sealed class ColorVisual
        {
            public Color ChartActionBarBackground => SystemColors.Control;

            /// <summary>The visual with the scheme's colours; no scheme (null) leaves the preset's.</summary>
            public ColorVisual Apply(CtlColorScheme scheme)
            {
                return this;
            }
        }
    }

    /// <summary>A colour scheme a preset's visual is applied with; the action panels pass none.</summary>
    internal sealed class CtlColorScheme
    {
    }

    /// <summary>The theme the Nevron buttons of the action panels are drawn in.</summary>
    internal static class StyleProvider
    {
        public static class Styles
        {
            public static ControlTheme Theme => ControlTheme.Default;
        }
    }
}
