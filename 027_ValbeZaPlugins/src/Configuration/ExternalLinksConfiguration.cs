/*
 * Holds two lists of key/value entries, Settings and Values, for XML serialization; each Entry
 * reads its key and value from XML attributes and displays as its key.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	[Serializable]
	public class ExternalLinksConfiguration
	{
		public List<Entry> Settings { get; set; }
		public List<Entry> Values { get; set; }
	}

	[Serializable]
	public class Entry
	{
		[XmlAttribute("key")]
		public string Key { get; set; }

		[XmlAttribute("value")]
		public string Value { get; set; }

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create entries while reading.
		/// </summary>
		public Entry()
		{
		}

		public Entry(string key, string value)
		{
			Key = key;
			Value = value;
		}

		public override string ToString()
		{
			return Key;
		}
	}
}
