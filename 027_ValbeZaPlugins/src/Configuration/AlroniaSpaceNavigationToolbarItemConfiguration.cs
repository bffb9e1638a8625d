/*
 * Describes one toolbar item whose repeated item children nest further items, forming a tree that
 * Validate walks depth first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    [DebuggerDisplay("AlroniaSpace Navigation Toolbar Item. Id = '{Id}', Version = {Version}, DisplayName = '{DisplayName}', Url = '{Url}'")]
    public sealed class AlroniaSpaceNavigationToolbarItemConfiguration
    {
        #region Properties

        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Stays 0 when the version attribute is absent.
        /// </summary>
        [XmlAttribute("version")]
        public int Version { get; set; } = 0;

        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }

        [XmlAttribute("url")]
        public string Url { get; set; }

        /// <summary>
        /// Computed and never serialized; true only when Url is neither null nor empty.
        /// </summary>
        [XmlIgnore]
        public bool IsUrlExists => !string.IsNullOrEmpty(this.Url);

        [XmlElement("item")]
        public List<AlroniaSpaceNavigationToolbarItemConfiguration> Items { get; set; }

        #endregion

        #region Methods

        public void Validate()
        {
            // Recursion stops at items without children: their null list becomes empty, so ForEach
            // visits nothing.
            var items = (this.Items ?? new List<AlroniaSpaceNavigationToolbarItemConfiguration>()).ToList();

            items.ForEach(i => i.Validate());

            this.Items = items;
        }

        #endregion
    }
}
