using ValbeZa.GuiManager;

namespace ValbeZa.Helper
{
    /// <summary>
    /// The program-wide look settings of the forms.
    /// </summary>
    public sealed class Settings
    {
        public static Settings CurrentSettings { get; } = new Settings();

        /// <summary>
        /// The graphics style of normal (non-tool) forms.
        /// </summary>
        public eGraphicsStyle GraphicsStyleOfNormalForm { get; set; } = eGraphicsStyle.Standard;
    }
}
