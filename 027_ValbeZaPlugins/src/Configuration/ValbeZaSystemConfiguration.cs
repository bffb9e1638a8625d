/*
 * Extends ConfigurationBase with a nested deploymentConfigurationV2 block, a dnsResolverDisable
 * flag and a list of DNS servers.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaSystemConfiguration : ConfigurationBase
	{
		[XmlElement("deploymentConfigurationV2")]
		public ValbeZaSourceDeploymentConfiguration DeploymentConfiguration { get; set; }

		[XmlAttribute("dnsResolverDisable")]
		public bool DisableDnsResolver { get; set; }

		/// <summary>
		/// Each repeated dnsServers element becomes one entry in the array.
		/// </summary>
		[XmlElement("dnsServers")]
		public string[] DnsServers { get; set; }

		public override void Validate()
		{
		}
	}
}
