/*
 * Binds a list of connection elements identified by name. Validation rejects a list that is null
 * or for which None() holds, then checks each connection in order, so the first nameless one
 * aborts with ArgumentNullException.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Configuration
{
	/// <inheritdoc />
	/// <summary>
	/// Main configuration class for datafeed brokers available connections dynamic URLS
	/// </summary>
	public sealed class DatafeedBrokerAvailableConnectionsConfiguration : ConfigurationBase
	{
		[XmlElement("connection")]
		public List<DatafeedBrokerAvailableConnectionConfiguration> Connections { get; set; }

		/// <inheritdoc />
		public override void Validate()
		{
			if (Connections == null || Connections.None())
				throw new ArgumentNullException(nameof(Connections));

			Connections.ForEach(c => c.Validate());
		}
	}

	public sealed class DatafeedBrokerAvailableConnectionConfiguration: ConfigurationBase
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		/// <inheritdoc />
		public override void Validate()
		{
			// Whitespace-only or empty names count as missing, not only null.
			if (string.IsNullOrWhiteSpace(Name))
				throw new ArgumentNullException(nameof(Name));
		}
	}
}
