using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Sound choice plus enabled flag; Apply copies another setting into this one.
    /// </summary>
    public interface ISoundSettings : ICloneable<ISoundSettings>, ICloneable
    {
        bool IsEnabled { get; set; }
        string Sound { get; set; }

        /// <summary>
        /// The beep's pitch in hertz and length in milliseconds, and how many times, how many seconds apart,
        /// the sound is given.
        /// </summary>
        int BeepFrequency { get; set; }
        int BeepMilliseconds { get; set; }
        int Repeatitions { get; set; }
        int IntervalSeconds { get; set; }

        void Apply(ISoundSettings other);

        /// <summary>
        /// Writes the settings into the element SoundsSettings.Save made for them.
        /// </summary>
        void Save(System.Xml.XmlElement node);
    }
}
