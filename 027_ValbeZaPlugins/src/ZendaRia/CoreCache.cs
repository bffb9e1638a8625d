using System.Drawing;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// What a shared-data provider keeps of the core for its data: the settings its data is shown with.
    /// </summary>
    public class CoreCache
    {
        public CoreCache(ICore core)
        {
            Core = core;
            SharedSettings = new SharedSettings();
        }

        public ICore Core { get; }

        public SharedSettings SharedSettings { get; }
    }

    /// <summary>
    /// The settings shared data is shown with.
    /// </summary>
    public class SharedSettings
    {
        /// <summary>
        /// The program's theme, "White" or "Dark": the program draws its windows in the system colours, so the
        /// window colour names it.
        /// </summary>
        public string Theme => SystemColors.Window.GetBrightness() >= 0.5f ? "White" : "Dark";
    }
}
