/*
 * Holds chat display preferences: HideStreamingMessages reads true and HiddenMeetings reads
 * default, and neither setter stores its value.
 */
namespace ValmeTor.PreferenceManager
{
    using System.Collections.Generic;

    using ValbeZa.Plugins;

    public class ZendaRiaChatSettings : IZendaRiaChatSettings
    {
        private bool _hideStreamingMessages;
        private HashSet<long> _hiddenMeetings;
        #region Properties

        public bool HideStreamingMessages { get => true; set { } }
        public HashSet<long> HiddenMeetings { get => default; set { } }

        #endregion
    }
}
