/*
 * Keeps an arbitrary settings XML fragment as an XDocument that XmlSerializer can embed in a
 * larger object graph, reading and writing it raw through IXmlSerializable. The lookups expect a
 * settings root that holds a dictionary element, whose entry children carry key and value
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public sealed class ValbeZaSettings : XDocument, IXmlSerializable
	{
		public const String XmlTag = "settings";
		public const String XmlDictionaryTag = "dictionary";
		public const String XmlDictionaryEntryTag = "entry";

		public const String XmlDictionaryEntryKeyAttr = "key";
		public const String XmlDictionaryEntryValueAttr = "value";

		public ValbeZaSettings() { }

		public IEnumerable<String> GetDictionaryKeys()
		{
			var settingsElement = this.Element(XmlTag);

			if (settingsElement != null)
			{
				foreach (var entryElement in settingsElement.Element(XmlDictionaryTag)?.Elements(XmlDictionaryEntryTag) ?? Enumerable.Empty<XElement>())
				{
					// Keys are produced lazily during enumeration, and an entry without a key
					// attribute throws NullReferenceException at that point.
					yield return entryElement.Attribute(XmlDictionaryEntryKeyAttr).Value;
				}
			}

			yield break;
		}

		public String GetDictionaryValue(string key)
		{
			var settingsElement = this.Element(XmlTag);

			if (settingsElement != null)
			{
				// Keys match ordinally and case-sensitively; SingleOrDefault throws
				// InvalidOperationException when two entries share a key, and a missing settings,
				// dictionary or entry element gives null.
				var entryElement = settingsElement.Element(XmlDictionaryTag)?.Elements(XmlDictionaryEntryTag).SingleOrDefault(x => x.Attribute(XmlDictionaryEntryKeyAttr).Value.Equals(key));

				return entryElement?.Attribute(XmlDictionaryEntryValueAttr).Value;
			}

			return null;
		}

		public IEnumerable<String> GetDictionaryValues(String key, String valueTag)
		{
			var settingsElement = this.Element(XmlTag);

			if (settingsElement != null)
			{
				var entryElement = settingsElement.Element(XmlDictionaryTag)?.Elements(XmlDictionaryEntryTag).SingleOrDefault(x => x.Attribute(XmlDictionaryEntryKeyAttr).Value.Equals(key));

				if (entryElement != null)
				{
					// Returns the text of each valueTag child, so an entry with key "k" that holds
					// item elements "a" and "b" yields "a" and "b" when valueTag is "item".
					return entryElement.Elements(valueTag).Select(x => x.Value).AsEnumerable();
				}
			}

			return Enumerable.Empty<String>();
		}
		
		#region IXmlSerializable
		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// The element being read may hold at most one child element, because an XDocument accepts
		/// only one root; that child must be named settings for the lookups to find it.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// Replaces the whole content with the content of the element at the reader, so nodes
			// already in the document are discarded.
			ReplaceNodes(Load(reader.ReadSubtree()).Root.Nodes());
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			foreach (var node in this.Nodes())
			{
				// Comments are dropped from the output, so they do not survive a serialize round
				// trip.
				if (node is XComment)
					continue;

				node.WriteTo(writer);
			}
		}

		private void ToXElement()
		{
		}

		#endregion
	}
}
