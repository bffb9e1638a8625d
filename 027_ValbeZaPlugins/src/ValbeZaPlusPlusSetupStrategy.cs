/*
 * Strategy reference made of a name and a technical name, both stored as XML attributes and copied
 * by Clone.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	public class ValbeZaPlusPlusSetupStrategy : ICloneable<ValbeZaPlusPlusSetupStrategy>, ICloneable
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string TechName { get; set; }

		[XmlIgnore]
		public bool IsCopy => true;

		public ValbeZaPlusPlusSetupStrategy()
		{
		}

		public ValbeZaPlusPlusSetupStrategy(IEscortBase escort)
		{
		}

		public ValbeZaPlusPlusSetupStrategy Clone()
		{
			// Copies only Name and TechName into a new instance. Strings are immutable, so the
			// copy shares nothing mutable.
			return new ValbeZaPlusPlusSetupStrategy
			{
				Name = this.Name,
				TechName = this.TechName
			};
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
	}
}
