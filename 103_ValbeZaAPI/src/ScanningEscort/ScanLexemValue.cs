/*
 * A constant lexem that holds one value of one of several kinds, with LexemType recording which
 * field is in use. The object constructor picks the kind by pattern matching on the value, and
 * GetValue reads back only the field that kind names; Clone and ToString both go through GetValue.
 * For XML each kind has its own attribute carrying a DefaultValue, so the serializer leaves out
 * attributes still at their default. A TimeSpan travels as text through TimeSpanValueXml. An enum
 * travels as its assembly-qualified type name plus member name, and it is rebuilt by reflection
 * when read.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
	[Serializable]
	public sealed class ScanLexemValue : ScanLexem
	{
        private bool _boolValue;

        private char _charValue;

        private string _stringValue;

        private DateTime _dateTimeValue;

        private TimeSpan _timeSpanValue;

        /// <summary>
        /// Chooses which value field GetValue reads; the other fields are ignored whatever they
        /// hold.
        /// </summary>
        private LexemType _type;

        private double _doubleValue;

        private EnumValueDesc _enumValue;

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
				_type = value;
			}
		}

        /// <summary>
        /// Written as the "Value" attribute. Because the default is 0.0, a zero is left out of the
        /// XML, and a missing attribute reads back as the same 0.
        /// </summary>
        [XmlAttribute("Value")]
		[DefaultValue(0.0)]
		public double DoubleValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _doubleValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_doubleValue = value;
			}
		}

        [XmlAttribute("BoolValue")]
		[DefaultValue(false)]
		public bool BoolValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _boolValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_boolValue = value;
			}
		}

		[XmlAttribute("CharValue")]
		[DefaultValue('\x0')]
		public char CharValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _charValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_charValue = value;
			}
		}

		[XmlAttribute("StringValue")]
		[DefaultValue("")]
		public string StringValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _stringValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_stringValue = value;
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
				_dateTimeValue = value;
			}
		}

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
				_timeSpanValue = value;
			}
		}

		/// <summary>
		/// The TimeSpan is written as TimeSpan.ToString text, but only when the lexem's type is
		/// TimeSpan; for any other type it is empty, which equals the default and is left out. On
		/// read, null or empty gives TimeSpan.Zero and anything else goes to TimeSpan.Parse; for
		/// example "01:30:00" reads back as one hour thirty minutes.
		/// </summary>
		[XmlAttribute("TimeSpanValue")]
		[DefaultValue("")]
		public string TimeSpanValueXml
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _type == LexemType.TimeSpan ? _timeSpanValue.ToString() : string.Empty;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_timeSpanValue = string.IsNullOrEmpty(value) ? TimeSpan.Zero : TimeSpan.Parse(value);
			}
		}

		[XmlElement("EnumValue")]
		[DefaultValue(null)]
		public EnumValueDesc EnumValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _enumValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_enumValue = value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemValue()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ScanLexemValue(object value)
		{
			switch (value)
			{
				case bool b: _type = LexemType.Boolean; _boolValue = b; break;
				case char c: _type = LexemType.Char; _charValue = c; break;
				case string str: _type = LexemType.String; _stringValue = str; break;
				case DateTime dt: _type = LexemType.DateTime; _dateTimeValue = dt; break;
				case TimeSpan ts: _type = LexemType.TimeSpan; _timeSpanValue = ts; break;
				// An enum is kept by its member name, not its number. Its type name is
				// assembly-qualified so that Type.GetType in EnumValueDesc.GetValue can find it
				// again.
				case Enum e: _type = LexemType.Enum; _enumValue = new EnumValueDesc { Type = e.GetType().AssemblyQualifiedName, Value = e.ToString() }; break;
				default: _type = LexemType.Double; _doubleValue = Convert.ToDouble(value ?? 0d); break;
			}
		}

		/// <summary>
		/// The value of the lexem's type.
		/// </summary>
		public object GetValue()
		{
			// Double is the default branch, so any LexemType value not listed also returns
			// _doubleValue.
			switch (_type)
			{
				case LexemType.Boolean: return _boolValue;
				case LexemType.Char: return _charValue;
				case LexemType.String: return _stringValue;
				case LexemType.DateTime: return _dateTimeValue;
				case LexemType.TimeSpan: return _timeSpanValue;
				// An Enum lexem with no description gives null.
				case LexemType.Enum: return _enumValue?.GetValue();
				default: return _doubleValue;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			// Cloning rebuilds the lexem through the object constructor, so an enum is resolved
			// and then described again. If its type cannot be found, GetValue gives null, and the
			// clone becomes a Double of 0.
			return new ScanLexemValue(GetValue());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Invariant culture makes 1.5 print as "1.5" on every machine. A null value, such as
			// an unresolved enum, prints as an empty string.
			return Convert.ToString(GetValue(), System.Globalization.CultureInfo.InvariantCulture);
		}
		
		/// <summary>
		/// Describes an enum value as two strings, its type name and its member name, so XML can
		/// hold it without knowing the enum type.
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
					 return _type;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_type = value;
				}
			}

			[XmlAttribute("Value")]
			public string Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					 return _value;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					_value = value;
				}
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
			public object GetValue()
			{
				var type = System.Type.GetType(_type, false);
				// With false, Type.GetType returns null instead of throwing when the type is not
				// found, and then the result is null. Enum.Parse still throws if _value does not
				// parse for that type.
				return type == null ? null : Enum.Parse(type, _value);
			}
	
		}

		/// <summary>
		/// Double is first, so it has the value 0: a lexem built by the parameterless constructor
		/// is a Double until Type is set.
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
