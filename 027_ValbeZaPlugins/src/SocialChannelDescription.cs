
namespace ValbeZa.Plugins {
    /// <summary>
    /// Describes a channel entry.
    /// </summary>
    public class SocialChannelDescription : ISocialChannel {
        private string _channel;
        private string _displayName;
        private object _tag;

        public SocialChannelDescription() {
        }

        public SocialChannelDescription(string channel, string displayName) {
            _channel = channel;
            _displayName = displayName;
        }

        /// <summary>
        /// Gets and sets the name of the channel.
        /// </summary>
        public string Channel {
            get { return _channel; }
            set { _channel = value; }
        }

        /// <summary>
        /// Gets and sets the display name of the channel.
        /// </summary>
        public string DisplayName {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets and sets a custom payload object.
        /// </summary>
        public object Tag {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Returns the display name.
        /// </summary>

        public override string ToString() {
            // Returns null when DisplayName is unset, so list controls show an empty entry.
            return DisplayName;
        }
    }
}
