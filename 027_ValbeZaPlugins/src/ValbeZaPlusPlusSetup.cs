/*
 * Describes a setup as XML data. The session and setup type are attributes, while five strategy
 * slots and the strategy parameters are elements. The five slots are entry, initial stop, hard
 * stop, soft stop and target. GetStrategies walks the slots in a fixed order.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ValbeZa.Plugins
{
	public class ValbeZaPlusPlusSetup
	{
		[XmlAttribute]
		public string Session { get; set; }

		[XmlElement]
		public ValbeZaPlusPlusSetupStrategy EntryStrategy { get; set; }

		/// <summary>
		/// DefaultValue(null) marks null as this slot's default for serialization, so an unset
		/// optional slot counts as the default.
		/// </summary>
		[XmlElement]
		[DefaultValue(null)]
		public ValbeZaPlusPlusSetupStrategy InitialStopStrategy { get; set; }

		[XmlElement]
		[DefaultValue(null)]
		public ValbeZaPlusPlusSetupStrategy HardStopStrategy { get; set; }

		[XmlElement]
		[DefaultValue(null)]
		public ValbeZaPlusPlusSetupStrategy SoftStopStrategy { get; set; }

		[XmlElement]
		[DefaultValue(null)]
		public ValbeZaPlusPlusSetupStrategy TargetStrategy { get; set; }

		/// <summary>
		/// A new setup starts as Manual unless deserialized data sets another type.
		/// </summary>
		[XmlAttribute]
		public SetupType SetupType { get; set; } = SetupType.Manual;

		[XmlElement]
		[DefaultValue(null)]
		public List<StrategyParams> StrategyParameters { get; set; }

		public string[] RequiredPackages { get; set; }

		/// <summary>
		/// Yields all five slots in declaration order, including unset ones, so callers see null
		/// for any empty slot.
		/// </summary>
		public IEnumerable<ValbeZaPlusPlusSetupStrategy> GetStrategies()
		{
			yield return this.EntryStrategy;
			yield return this.InitialStopStrategy;
			yield return this.HardStopStrategy;
			yield return this.SoftStopStrategy;
			yield return this.TargetStrategy;
		}
	}
}
