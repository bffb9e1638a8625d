/*
 * Holds every datafeed element from XML and finds the entry for a provider. Lookups compare each
 * entry's parsed ProviderId, so an entry with a missing or bad id matches only Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaDatafeedsConfiguration
	{
		private List<ValbeZaDatafeedConfiguration> _datafeeds;

		[XmlElement("datafeed")]
		public List<ValbeZaDatafeedConfiguration> Datafeeds
		{
			get{ return _datafeeds; }
			set { _datafeeds = value; }
		}

        /// <summary>
        /// Validates this instance.
        /// </summary>
	    public void Validate()
        {
            // Each entry's Validate fills in its missing child sections.
            if (this.Datafeeds != null)
	            this.Datafeeds.ForEach(d => d.Validate());
        }

        /// <summary>
        /// Matches on the manager's Id and returns the first hit, or null when none matches.
        /// </summary>
        public ValbeZaDatafeedConfiguration GetDatafeedSection(IDatafeedManager provider)
        {
            return this.Datafeeds.FirstOrDefault(s => s.ProviderId == provider.Id);
        }

        public ValbeZaDatafeedConfiguration GetDatafeedSection(Guid providerId)
        {
            return this.Datafeeds.FirstOrDefault(s => s.ProviderId == providerId);
        }
	}
}
