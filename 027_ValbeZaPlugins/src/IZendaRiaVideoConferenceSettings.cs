using System.Windows;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Selects which video conference engine the module uses.
    /// </summary>
    public interface IZendaRiaVideoConferenceSettings
    {
        /// <summary>
        /// Video conference engine (ValbeZa(OpenTok), QuickBlox, Choop(LiveKit)
        /// </summary>
        VideoConferenceEngine Engine { get; set; }
    }
}
