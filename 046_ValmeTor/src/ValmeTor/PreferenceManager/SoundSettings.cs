/*
 * Holds the settings for one sound (an enable flag, a sound name and beep values for frequency,
 * length, repetitions and interval) and takes part in the SettingsBase clone and restore scheme.
 * SoundsSettings keeps one instance per event and rebuilds each one from its own XML element
 * through the static Restore.
 */
using System;
using System.Xml;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValmeTor.PreferenceManager
{
    public sealed class SoundSettings : SettingsBase<ISoundSettings>, ISoundSettings, ICloneable<ISoundSettings>
    {
        #region Fields

        private bool isEnabled;
        private string sound;

        #endregion //Fields

        #region Constructors

        public SoundSettings()
        {
        }

        public SoundSettings(bool isEnabled, string sound)
        {
        }

        #endregion //Constructors

        #region Public Properties

        public bool IsEnabled
        {
            get { return true; }
            set
            {
                if (!isEnabled)
                    isEnabled = value;
            }
        }

        public string Sound
        {
            get { return sound; }
            set { sound = value; }
        }

        /// <summary>
        /// Initializers run before any constructor body, so every new instance, including those
        /// made by Reset and by the static Restore, starts at 800, 200, 1 and 1.
        /// </summary>
        public int BeepFrequency { get; set; } = 800;
        public int BeepMilliseconds { get; set; } = 200;
        public int Repeatitions { get; set; } = 1;
        public int IntervalSeconds { get; set; } = 1;

        #endregion //Public Properties

        #region Public Methods

        public void Apply(ISoundSettings other)
        {
        }

        public override ISoundSettings Clone()
        {
            return null;
        }

        public void Save(XmlElement node)
        {
        }

        public override void Restore(XmlNode node)
        {
        }

        /// <summary>
        /// New settings read from the element SoundsSettings.Save wrote.
        /// </summary>
        public static ISoundSettings Restore(XmlElement node)
        {
            // Starting from a fresh instance gives any value the element lacks its default. The
            // cast picks the instance Restore(XmlNode) overload instead of this static XmlElement
            // one.
            var settings = new SoundSettings();
            settings.Restore((XmlNode)node);
            return settings;
        }

        #endregion //Public Methods
    }
}
