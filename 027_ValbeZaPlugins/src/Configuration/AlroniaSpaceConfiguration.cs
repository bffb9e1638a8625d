/*
 * Holds the deserialized navigation section and validates it; Validate does nothing when no
 * navigation element was read, since Navigation then stays null.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class AlroniaSpaceConfiguration
    {
        #region Properties (1)

        [XmlElement("navigation")]
        public AlroniaSpaceNavigationConfiguration Navigation { get; set; }

        #endregion Properties

        #region Methods (1)

        // Public Methods (1)

        public void Validate() => Navigation?.Validate();

        #endregion Methods
    }
}
