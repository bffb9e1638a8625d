using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A time zone shown by the clock: a preset or a custom one with its own offset.
    /// </summary>
    [Serializable]
    public class AlroniaTimeZone
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        [XmlIgnore]
        public TimeSpan Offset { get; set; }

        public bool IsPreset { get; set; }
    }
}
