using System.Collections.Generic;
using System.Windows;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Per-user chat display options.
    /// </summary>
    public interface IZendaRiaChatSettings
    {
        /// <summary>
        /// Hide Streaming messages
        /// </summary>
        bool HideStreamingMessages { get; set; }

        /// <summary>
        /// Hidden Meetings from Choop meetings bar for current user
        /// </summary>
        HashSet<long> HiddenMeetings { get; set; }
    }
}
