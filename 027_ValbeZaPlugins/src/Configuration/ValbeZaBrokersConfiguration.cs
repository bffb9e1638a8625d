/*
 * Maps the repeated broker elements to a list and validates each broker, stopping at the first one
 * that throws.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class ValbeZaBrokersConfiguration
    {
        #region Properties (1)

        [XmlElement("broker")]
        public List<ValbeZaBrokerConfiguration> Brokers { get; set; }
        #endregion Properties

        #region Methods (1)

        public void Validate()
        {
            var brokers = (this.Brokers ?? new List<ValbeZaBrokerConfiguration>()).ToList();

            brokers.ForEach(b => b.Validate());

            // Reached only when every broker passes; a throw leaves the original Brokers value as
            // it was.
            this.Brokers = brokers;
        }

        #endregion Methods
    }
}
