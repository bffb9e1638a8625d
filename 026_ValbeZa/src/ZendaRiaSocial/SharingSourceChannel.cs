using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ZendaRiaSocial
{
    /// <summary>
    /// A community sharing source as a channel a post can go to: the channel's name is the source's name.
    /// </summary>
    internal sealed class SharingSourceChannel : ISocialChannel
    {
        public SharingSourceChannel(ISharingSource source, bool signalsPublishingEnabled)
        {
            Source = source;
            SignalsPublishingEnabled = signalsPublishingEnabled;
        }

        public ISharingSource Source { get; }

        public string NackName => Source.Name;

        /// <summary>
        /// Whether the user may share into the source, and so publish signals there.
        /// </summary>
        public bool SignalsPublishingEnabled { get; }

        /// <summary>
        /// Ticked in the channel choice.
        /// </summary>
        public bool Selected { get; set; }

        public string Channel => NackName;

        public string DisplayName => NackName;

        public object Tag => Source;
    }
}
