/*
 * Maps a workspace entry's name, location, preview, listed files and import-on-connect flag from
 * XML; its Validate method performs no checks.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public class ValbeZaBrokerWorkspaceConfiguration
    {
        #region Properties (5)

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("location")]
        public string Location { get; set; }

        [XmlAttribute("preview")]
        public string Preview { get; set; }

        /// <summary>
        /// Each repeated file element adds one string to the list.
        /// </summary>
        [XmlElement("file")]
        public System.Collections.Generic.List<string> Files { get; set; }

        /// <summary>
        /// Stays true when the importOnConnect attribute is absent.
        /// </summary>
        [XmlAttribute("importOnConnect")]
        public bool ImportOnConnect { get; set; } = true;
        #endregion Properties

        #region Methods (1)

        // Public Methods (1)

        public void Validate()
        {
        }

        #endregion Methods
    }
}
