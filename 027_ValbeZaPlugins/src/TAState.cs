/*
 * Describes a named state with a type, a full type name and a parameter list, serializable to XML
 * and JSON, with cloning that copies each parameter.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
	public sealed class TAState : ICloneable<TAState>
	{
		[JsonProperty("name"), XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute, JsonProperty("type")]
		public TAStateType Type { get; set; }

		[XmlAttribute, JsonProperty("fullTypeName")]
		public string FullTypeName { get; set; }

		[JsonProperty("params")]
		public List<TAParam> Params { get; set; }

		/// <summary>
		/// For example, Name "A" with one param a=1 prints as "A&lt;type&gt;(a=1)", and a null
		/// Params list prints as empty parentheses.
		/// </summary>
		public override string ToString()
		{ return string.Format("{0}<{1}>({2})", Name, Type, string.Join(", ", this.Params ?? new List<TAParam>())); }

		public override int GetHashCode()
		{
			unchecked
			{
				// Because + binds before ??, the seed is Type's hash plus Name's hash, or 0 when
				// Name is null. Each param's name hash is then added, unchecked lets overflow
				// wrap, and a null Params gives 0.
				return this.Params?.Aggregate(Type.GetHashCode() + Name?.GetHashCode() ?? 0,
						(t, p) => t + p.GetHashCode()) ?? 0;
			}
		}

		#region ICloneable

		object ICloneable.Clone()
		{ return Clone(); }

		public TAState Clone()
		{
			// Params are cloned one by one, so the copy shares no TAParam instances, and a null
			// list stays null.
			return new TAState()
			{
				Name = this.Name,
				FullTypeName=this.FullTypeName,
				Params = this.Params?.ConvertAll(p => p.Clone()),
				Type = this.Type
			};
		}

		#endregion ICloneable
	}
}
