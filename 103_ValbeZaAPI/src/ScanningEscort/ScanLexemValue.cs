using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
	/// <summary>
	/// A fixed-value token. Each kind of value has its own XML attribute.
	/// </summary>
	[Serializable]
	public sealed class ScanLexemValue : ScanLexem
	{
        private bool _boolValue;

        private char _charValue;

        private string _stringValue;

        private DateTime _dateTimeValue;

        private TimeSpan _timeSpanValue;

        private LexemType _type;

        private double _doubleValue;

        private EnumValueDesc _enumValue;

		/// <summary>
		/// Stored under the attribute name "LexemType", not "Type".
		/// </summary>
		[XmlAttribute("LexemType")]
		public LexemType Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return _type;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

        /// <summary>
        /// Stored as the attribute "Value". XmlSerializer leaves out an attribute whose value
        /// equals its DefaultValue, so a DoubleValue of 0.0 writes no Value attribute and is simply
        /// not set on load. The other DefaultValue properties here behave the same way.
        /// </summary>
        [XmlAttribute("Value")]
		[DefaultValue(0.0)]
		public double DoubleValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(double);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

        [XmlAttribute("BoolValue")]
		[DefaultValue(false)]
		public bool BoolValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[XmlAttribute("CharValue")]
		[DefaultValue('\x0')]
		public char CharValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(char);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[XmlAttribute("StringValue")]
		[DefaultValue("")]
		public string StringValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(string);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[XmlAttribute("DateTimeValue")]
		[DefaultValue(typeof(DateTime), "")]
		public DateTime DateTimeValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return _dateTimeValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		/// <summary>
		/// XmlSerializer cannot write a TimeSpan as an attribute, so in XML this value exists only
		/// through TimeSpanValueXml, under the name "TimeSpanValue".
		/// </summary>
		[XmlIgnore]
		public TimeSpan TimeSpanValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return _timeSpanValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		[XmlAttribute("TimeSpanValue")]
		[DefaultValue("")]
		public string TimeSpanValueXml
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(string);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

		/// <summary>
		/// Because of DefaultValue(null), a null EnumValue writes no element.
		/// </summary>
		[XmlElement("EnumValue")]
		[DefaultValue(null)]
		public EnumValueDesc EnumValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				 return default(EnumValueDesc);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{

			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemValue()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemValue(object value)
		{

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return default(object);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return default(string);
		}
		
		/// <summary>
		/// Holds an enum value as two strings, kept in the XML attributes "Type" and "Value".
		/// </summary>
		public sealed class EnumValueDesc
		{
            private string _type;

            private string _value;

			[XmlAttribute("Type")]
			public string Type
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					 return default(string);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{

				}
			}

			[XmlAttribute("Value")]
			public string Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					 return default(string);
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{

				}
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
			public object GetValue()
			{
				return default(object);
			}
	
		}

		/// <summary>
		/// Saved by member name in the LexemType attribute, so renaming a member breaks loading of
		/// stored tokens.
		/// </summary>
		public enum LexemType
		{
			Double, 
			Boolean, 
			Char, 
			String, 
			DateTime, 
			TimeSpan, 
			Enum
		}
	}
}
