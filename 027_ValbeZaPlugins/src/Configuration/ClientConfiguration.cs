/*
 * Binds repeated datafeed elements, each adding an id and name to the inherited version fields;
 * collection validation checks entries in order, stopping at the first throw.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Configuration for ValbeZa visible datafeeds and depended versions includes in the versioning check
	/// </summary>
	public class ValbeZaDatafeedsDependentVersionConfiguration
	{
		[XmlElement(ElementName = "datafeed")]
		public List<ValbeZaDatafeedDependentVersionConfiguration> Datafeeds { get; set; }

		public void Validate()
		{
			Datafeeds.ForEach(d => d.Validate());
		}
	}

	public sealed class ValbeZaDatafeedDependentVersionConfiguration : ValbeZaVersionConfiguration
	{
		[XmlAttribute("id")]
		public string IdAsString { get; set; }

		/// <summary>
		/// Parsed anew on each read; a missing or malformed id attribute throws here, not during
		/// deserialization.
		/// </summary>
		[XmlIgnore]
		public Guid Id => new Guid(IdAsString);

		[XmlAttribute("name")]
		public string Name  { get; set; }

		/// <inheritdoc />
		public override void Validate()
		{
			base.Validate();
		}
	}
}
