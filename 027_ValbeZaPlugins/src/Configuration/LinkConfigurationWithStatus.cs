/*
 * Adds an XML "available" flag, true by default, to a link configuration.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class LinkConfigurationWithStatus : LinkConfiguration
    {
        [XmlAttribute("available")]
        public bool Available { get; set; } = true;

        /// <summary>
        /// Enabled only when Available is set and Url holds non-whitespace text.
        /// </summary>
        public Boolean IsEnabled()
        {
            return Available && !String.IsNullOrWhiteSpace(Url);
        }
    }
}
