namespace ValbeZa.Plugins.Xml
{
	using System;
	using System.Drawing;
	using System.Security.Permissions;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// XmlSize Présentation.
	/// </summary>
	[Serializable]
	public class XmlSize : ICloneable<XmlSize>, ICloneable
	{
		private Size size;

		/// <summary>
		/// Creates a new instance of the <see cref="XmlSize"/> class using default settings.
		/// </summary>
		public XmlSize() { }

		/// <summary>
		/// Init size
		/// </summary>
		/// <param name="size">The size to use to initialize.</param>
		public XmlSize(Size size)
		{
			this.size = size;
		}

		/// <summary>
		/// Init size
		/// </summary>
		/// <param name="sizeStr">The width,height size string.</param>
		public XmlSize(string sizeStr)
		{
			this.ParseStringValue(sizeStr);
		}

		#region Methods

		private void ParseStringValue(string strSize)
		{
			// A null or empty string yields a zero size rather than failing, so an absent
			// attribute deserializes to 0,0.
			if (string.IsNullOrEmpty(strSize))
			{
				this.size = new Size();
				return;
			}
			string[] strArray = strSize.Split(new char[1] { ',' });
			// Each part is parsed as a float and truncated toward zero, so "12.9,7" gives 12 by 7.
			// A string without a comma throws IndexOutOfRangeException, and a non-numeric part
			// throws FormatException.
			this.size = new Size((int)Convert.ToSingle(strArray[0]), (int)Convert.ToSingle(strArray[1]));
		}

		/// <summary>
		/// Specifies the implicit cast operator between instances of this type and instances of type <see cref="Size"/>.
		/// </summary>
		public static implicit operator Size(XmlSize x)
		{
			// A null XmlSize throws NullReferenceException here rather than converting to an empty
			// size.
			return x.size;
		}

		/// <summary>
		/// Specifies the implicit cast operator between instances of this type and instances of type <see cref="string"/>.
		/// </summary>
		public static implicit operator string(XmlSize x)
		{
            return x.Value;
		}

		/// <summary>
		/// Specifies the implicit cast operator between instances of the type <see cref="Size"/> and instances of this type.
		/// </summary>
		public static implicit operator XmlSize(Size s)
		{
			return new XmlSize(s);
		}

		/// <summary>
		/// Specifies the implicit cast operator between instances of the type <see cref="string"/> and instances of this type.
		/// </summary>
		public static implicit operator XmlSize(string c)
		{
			return new XmlSize(c);
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// This attribute is the only serialized member; the backing Size field is not written by
		/// XmlSerializer.
		/// </summary>
		[XmlAttribute]
		public string Value
		{
            get
            {
                // Writes "width,height" with the current culture, and ParseStringValue reads the
                // same form back, so a size round-trips through the attribute.
                return string.Format("{0},{1}", size.Width, size.Height);
            }
            set
			{
				ParseStringValue(value);
			}
		}

		#endregion
		
		#region ICloneable

		/// <summary>
		/// Create a new instance of this object, copying all settings.
		/// </summary>
		/// <returns>A new instance of <see cref="XmlSize"/>.</returns>
		public XmlSize Clone()
		{
			// Size is a value type, so the clone shares no state with this instance.
			return new XmlSize(size);
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="obj">Another object to compare to.</param>
		/// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			XmlSize x = obj as XmlSize;
			// Equality compares only width and height, matching GetHashCode, so two instances
			// parsed from "3,4" and "3.5,4" are equal.
			return x != null && (this.size == x.size);
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		/// <filterpriority>1</filterpriority>
		public override int GetHashCode()
		{
			return size.GetHashCode();
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		#endregion

		
	}
}
