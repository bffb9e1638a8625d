/*
 * Defines a generic key/value pair whose key and value serialize as XML attributes, a sealed
 * string-to-string form of it, and a holder that serializes a list of those pairs as an XML array.
 * Nothing checks for duplicate keys, and Entries stays null until set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace ValbeZa.Helper.SerializationHelperClasses
{	
	[Serializable()]
	public class DictEntry<TKey, TValue>
	{
		private TKey _Key;
		private TValue _Value;
		
		[XmlAttribute]
		public TKey Key
		{			
			get
			{				
				return _Key;
			}
			set
			{				
				_Key = value;
				
			}
		}
		
		[XmlAttribute]
		public TValue Value
		{			
			get
			{				
				return _Value;
			}
			set
			{				
				_Value = value;
				
			}
		}
		
	}
	
	
	[Serializable()]
	public sealed class StringDictEntry : DictEntry<string,string>
	{		
		public StringDictEntry()
		{		}
	}
	
	
	[Serializable()]
	public sealed class StringDictEntries
	{		
		private List<StringDictEntry> _Entries;
		
		[XmlArray]
		public List<StringDictEntry> Entries
		{	
			get
			{				
				return _Entries;
			}
			set
			{				
				_Entries = value;
				
			}
		}
	}
	
}
