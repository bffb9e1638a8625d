/*
 * Carries the signalsPerDay attribute as MaxSignalsPerDay, which stays 0 when the attribute is
 * absent. Validate accepts any value.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class ValbeZaSignalBroadcastingSettings
    {
        private int _maxSignalsPerDay;

        [XmlAttribute(AttributeName = "signalsPerDay")]
        public int MaxSignalsPerDay
        {
            get { return _maxSignalsPerDay; }
            set { _maxSignalsPerDay = value; }
        }

        public void Validate()
        {
        }
    }
}
