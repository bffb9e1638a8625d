/*
 * Describes the end-of-day screener: an enabled flag and a list of service endpoints read from
 * XML, which are validated together and looked up by API version.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaEodScreenerConfiguration
	{
		/// <summary>
		/// A missing enabled attribute leaves the screener on.
		/// </summary>
		private bool enabled = true;
		private List<ValbeZaEodScreenerServiceConfiguration> services;

		[XmlAttribute("enabled")]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		[XmlElement("service")]
		public List<ValbeZaEodScreenerServiceConfiguration> Services
		{
			get { return services; }
			set { services = value; }
		}

		public void Validate()
		{
			if (services != null)
				services.ForEach(l => l.Validate());
		}

		public ValbeZaEodScreenerServiceConfiguration GetService(Version apiVersion)
		{
			// Gives the first enabled service whose version equals apiVersion, or null; disabled
			// services are skipped, so their version text is not parsed.
			return services.Find(l => l.Enabled && l.Version.Equals(apiVersion));
		}
	}
}
