/*
 * Key/value pair carrying one unit tag, serialized as XML attributes.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.API
{
    [Serializable]
    public class TagInfo
	{
		#region Properties

		[XmlAttribute]
		public string Key { get; set; }

		[XmlAttribute]
		public string Value { get; set; }
		#endregion
	}
}
