/*
 * A name/value pair serialized by both XmlSerializer and Json.NET. Name and IsProperty become XML
 * attributes, while Value has only a JSON name.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	public sealed class TAParam : ICloneable<TAParam>
	{
		[XmlAttribute, JsonProperty("name")]
		public string Name { get; set; }

		[XmlAttribute, JsonProperty("isProperty")]
		public bool IsProperty { get; set; } = true;

		[JsonProperty("value")]
		public object Value { get; set; }

		public override string ToString()
		{ return string.Format("{0}={1}", Name, Value); }

		/// <summary>
		/// The hash uses only Name, so params with equal names hash alike whatever their values,
		/// and a null Name gives 0.
		/// </summary>
		public override int GetHashCode()
		{ return Name?.GetHashCode() ?? 0; }

		#region ICloneable

		object ICloneable.Clone()
		{ return Clone(); }

		/// <summary>
		/// Value is assigned as is, so a reference-type value is shared with the copy.
		/// </summary>
		public TAParam Clone()
		{
			return new TAParam()
			{
				IsProperty = this.IsProperty,
				Name = this.Name,
				Value = this.Value,
			};
		}

		#endregion ICloneable
	}
}
