/*
 * Describes one toolbar, with its language and default page URL attributes, and validates the
 * items it holds.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class AlroniaSpaceNavigationToolbarConfiguration
    {
        #region Properties

        [XmlAttribute("lang")]
        public string Language { get; set; }

        [XmlAttribute("defaultPageUrl")]
        public string DefaultPageUrl { get; set; }

        [XmlElement("item")]
        public List<AlroniaSpaceNavigationToolbarItemConfiguration> Items { get; set; }

        #endregion

        #region Methods

        public void Validate()
        {
            // A null Items list becomes an empty copy, each item then validates its own nested
            // items, and the copy replaces Items.
            var items = (this.Items ?? new List<AlroniaSpaceNavigationToolbarItemConfiguration>()).ToList();

            items.ForEach(i => i.Validate());

            Items = items;
        }

        #endregion
    }
}
