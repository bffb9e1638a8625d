/*
 * Maps the navigation element's repeated toolbar children to a list and validates each toolbar in
 * turn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class AlroniaSpaceNavigationConfiguration
    {
        #region Properties

        [XmlElement("toolbar")]
        public List<AlroniaSpaceNavigationToolbarConfiguration> Toolbars { get; set; }

        #endregion

        #region Methods

        public void Validate()
        {
            // A missing toolbar list becomes an empty one, and the copy is stored back at the end,
            // so Toolbars is never null after Validate.
            var toolbars = (this.Toolbars ?? new List<AlroniaSpaceNavigationToolbarConfiguration>()).ToList();

            toolbars.ForEach(t => t.Validate());

            this.Toolbars = toolbars;
        }

        #endregion
    }
}
