/*
 * Maps one broker element: its provider identity, workspace and skin sections, instrument lists
 * and disabled feature names. Validate rejects a broker whose provider id does not parse as a GUID
 * or that defines both workspace and workspaces.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class ValbeZaBrokerConfiguration
    {
        #region Properties (9)

        /// <summary>
        /// Raw attribute text; ProviderId parses it again on every read.
        /// </summary>
        [XmlAttribute("providerId")]
        public string ProviderIdAsString { get; set; }

        [XmlIgnore]
        public Guid ProviderId
        {
            get
            {
                Guid id;
                // A missing or malformed value makes TryParse return false, so the result is
                // Guid.Empty; for example, "abc" yields Guid.Empty.
                return Guid.TryParse(this.ProviderIdAsString, out id) ? id : Guid.Empty;
            }
        }

        [XmlAttribute("providerName")]
        public string ProviderName { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlElement("workspace")]
        public ValbeZaBrokerWorkspaceConfiguration Workspace { get; set; }

        [XmlElement("workspaces")]
        public ValbeZaBrokerWorkspacesConfiguration Workspaces { get; set; }

        [XmlElement("skins")]
        public ValbeZaBrokerSkinsConfiguration Skins { get; set; }

        [XmlElement("instrumentLists")]
        public ValbeZaBrokerInstrumentListsConfiguration InstrumentLists { get; set; }

        /// <summary>
        /// Each disabledFeatures element becomes one string in the array.
        /// </summary>
        [XmlElement("disabledFeatures")]
        public string[] DisabledFeatures { get; set; }
        #endregion Properties

        #region Methods (2)

        // Public Methods (1)

        public void Validate()
        {
            if (ProviderId == Guid.Empty)
                throw new Exception("Empty or invalid provider id!");

            // Workspace and Workspaces exclude each other; defining neither one passes.
            if (this.Workspace != null && this.Workspaces != null)
                throw new Exception($"Broker '{ProviderName}' has workspace and workspaces defined! Remove one of them.");
        }

        #endregion Methods
    }
}
