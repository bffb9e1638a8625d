using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
	/// <summary>
	/// There is no XmlType or XmlRoot here, so the element name follows the class name.
	/// </summary>
	[TypeConverter(typeof(ComplexClassConverter))]
	public class LevelLine : IEquatable<LevelLine>
	{
		private Pen _pen;
		private string _name;

		private double _value;

		/// <summary>
		/// Creates a level line.
		/// </summary>
		/// <param name="color">Sets the color</param>
		/// <param name="value">Sets the value</param>
		/// <param name="name">Sets the name</param>
		public LevelLine(Color color, double value, string name)
			: this(new Pen(color), value, name)
		{
		}

		/// <summary>
		/// Creates a level line.
		/// </summary>
		/// <param name="pen">Sets the pen</param>
		/// <param name="value">Sets the value</param>
		/// <param name="name">Sets the name</param>
		public LevelLine(Pen pen, double value, string name)
		{
			_pen = pen;
			_value = value;
			_name = name;
		}

		public LevelLine(LevelLine other)
			: this((Pen)other.Pen?.Clone(), other.Value, other.Name)
		{
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create a level line when
		/// loading.
		/// </summary>
		public LevelLine()
		{

		}

		/// <summary>
		/// Level name
		/// </summary>
		[XmlAttribute]
		[DisplayName("Name")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Pen is not saved. Color, Width and DashStyle are saved as attributes in its place.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Pen Pen
		{
			get { return _pen; }
			set { _pen = value; }
		}

		/// <summary>
		/// Level color
		/// </summary>
		[XmlIgnore]
		[Browsable(true)]
		[DisplayName("Color")]
		public Color Color
		{
			get { return _pen != null ? _pen.Color : Color.Empty; }
			set { _pen = new Pen(value, Width > 0 ? Width : 1) { DashStyle = DashStyle }; }
		}

		/// <summary>
		/// XML-savable expression of Color
		/// </summary>
		[Browsable(false)]
		[XmlAttribute]
		public string XmlColor
		{
			// Color is XmlIgnore, so this string is what gets saved. The attribute keeps the
			// default name "XmlColor", unlike the "PlotColor" name used by OutputDescriptor.
			get { return SerializableColor.ToString(Color); }
			set { Color = SerializableColor.FromString(value); }
		}

		/// <summary>
		/// Level value
		/// </summary>
		[XmlAttribute]
		[DisplayName("Value")]

		[Browsable(true)]
		public double Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Level width
		/// </summary>
		[DisplayName("Width")]
		[XmlAttribute]

		[Browsable(true)]
		public float Width
		{
			get
			{
				return _pen != null ? _pen.Width : 0;
			}
			set
			{
				_pen = new Pen(Color, value) { DashStyle = DashStyle };
			}
		}

		/// <summary>
		/// Dash style of the level line
		/// </summary>
		[Browsable(true)]
		[DisplayName("Dash Style")]

		[XmlAttribute]
		public DashStyle DashStyle
		{
			get { return _pen != null ? _pen.DashStyle : DashStyle.Solid; }
			set
			{
				if (_pen == null)
					_pen = new Pen(Color.Empty);
				_pen.DashStyle = value;
			}
		}

		public bool Equals(LevelLine other)
		{
			return !ReferenceEquals(other, null) && _name == other._name && _value == other._value && Color == other.Color && Width == other.Width && DashStyle == other.DashStyle;
		}

		bool IEquatable<LevelLine>.Equals(LevelLine other)
		{
			return Equals(other);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as LevelLine);
		}

		public override int GetHashCode()
		{
			return (_name ?? string.Empty).GetHashCode() ^ _value.GetHashCode();
		}

		public override string ToString()
		{
			return _name + " (" + _value + ")";
		}
	}
}
