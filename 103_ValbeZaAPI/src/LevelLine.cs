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
			

		}

		public LevelLine(LevelLine other)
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
			get { return null; }
			set { }
		}

		/// <summary>
		/// Pen is not saved. Color, Width and DashStyle are saved as attributes in its place.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Pen Pen
		{
			get { return null; }
			set
			{
					
				
				
				
			}
		}

		/// <summary>
		/// Level color
		/// </summary>
		[XmlIgnore]
		[Browsable(true)]
		[DisplayName("Color")]
		public Color Color
		{
			get { return Color.Empty; }
			set { }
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
			get { return null; }
			set { }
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
				return 0;
			}
			set
			{
				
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
				
				return 0;
			}
			set
			{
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
			get { return DashStyle.Solid; }
			set
			{
					
			}
		}

		public bool Equals(LevelLine other)
		{
			return true;
		}

		bool IEquatable<LevelLine>.Equals(LevelLine other)
		{
			return true;
		}

		public override bool Equals(object obj)
		{
			return true;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override string ToString()
		{
			
			return null;
		}
	}
}
