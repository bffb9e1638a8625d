/*
 * Describes the end-of-day datafeed: an enabled flag, a list of service endpoints and one
 * connection block, all read from XML; callers validate the services, then pick one by API
 * version.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaEodDatafeedConfiguration
	{
		/// <summary>
		/// Defaults to true, so a missing enabled attribute leaves the feed on.
		/// </summary>
		private bool enabled = true;
		private List<ValbeZaEodDatafeedServiceConfiguration> services;
		private ValbeZaEodDatafeedConnectionConfiguration connection;

		[XmlAttribute("enabled")]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		[XmlElement("service")]
		public List<ValbeZaEodDatafeedServiceConfiguration> Services
		{
			get { return services; }
			set { services = value; }
		}

		[XmlElement("connection")]
		public ValbeZaEodDatafeedConnectionConfiguration Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public void Validate()
		{
			// A file with no service elements leaves the list null, and validation then passes.
			if (services != null)
				services.ForEach(l => l.Validate());
		}

		public ValbeZaEodDatafeedServiceConfiguration GetService(Version apiVersion)
		{
			// Returns the first enabled entry whose parsed version equals apiVersion, or null;
			// disabled entries are skipped before their version text is parsed.
			return services.Find(l => l.Enabled && l.Version.Equals(apiVersion));
		}
	}
}
