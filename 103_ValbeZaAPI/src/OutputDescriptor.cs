/*
 * Describes one output plot: its name, draw style and pen, and it is XML-serialized under the name
 * Plot. Color, width and dash style live only in the pen. Each of their setters builds a new Pen
 * from the current values, so a pen passed in from outside is not altered. Equality is by
 * reference.
 */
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
    /// The Pen itself is XmlIgnore, so its parts go to XML through separate attribute properties.
    /// </summary>
    [XmlType("Plot")]
    [XmlRoot("Plot")]
	[TypeConverter(typeof(ComplexClassConverter))]
    	public class OutputDescriptor : IEquatable<OutputDescriptor>
	{
		private OutputSerieDrawStyle _outputSerieDrawStyle;
		private Pen _pen;

		private double _min;
		private double _max;

		private object _tag = null;

		private string _overrideValueFormatString;

		public OutputDescriptor()
		{
		}

		/// <summary>
		/// Cloning the pen keeps later pen changes on one copy from reaching the other; a null pen
		/// stays null. Only pen, draw style and name are copied.
		/// </summary>
		public OutputDescriptor(OutputDescriptor other)
			: this((Pen)other.Pen?.Clone(), other.OutputSerieDrawStyle, other.Name)
		{
		}

	

		/// <summary>
		/// Both the color and the pen overload below default the draw style to Line.
		/// </summary>
		public OutputDescriptor(Color color, string name)
			: this(new Pen(color), OutputSerieDrawStyle.Line, name)
		{
		}

		public OutputDescriptor(Pen pen, string name)
			: this(pen, OutputSerieDrawStyle.Line, name)
		{
		}

		public OutputDescriptor(Color color, OutputSerieDrawStyle outputSerieDrawStyle, string name)
			: this(new Pen(color), outputSerieDrawStyle, name)
		{
		}

		/// <summary>
		/// All other constructors chain here. A null pen is allowed: the getters then report
		/// Color.Empty, width 0 and a Solid dash style.
		/// </summary>
		public OutputDescriptor(Pen pen, OutputSerieDrawStyle outputSerieDrawStyle, string name)
		{
			_pen = pen;
			_outputSerieDrawStyle = outputSerieDrawStyle;
			_name = name;
		}
		
		[Browsable(false)]
		[XmlIgnore]
		public Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}

		/// <summary>
		/// Name of the plot
		/// </summary>
		[Browsable(true)]
		[ReadOnly(true)]
		[XmlAttribute]
		[DisplayName("Name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _name;

		/// <summary>
		/// Color for the plot, usually set by the user
		/// </summary>
		[DisplayName("Plot color")]
		[XmlIgnore]
		[Browsable(true)]
		public Color PlotColor
		{
			get { return _pen != null ? _pen.Color : Color.Empty; }
			// Keeps the old width, or 1 when there is no pen yet.
			set { _pen = new Pen(value, _pen != null ? _pen.Width : 1); }
		}

		/// <summary>
		/// XML-savable expression of PlotColor
		/// </summary>
		[XmlAttribute("PlotColor")]

		[Browsable(false)]
		public string XmlPlotColor
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// The plot style, usually set by the user
		/// </summary>
		[XmlAttribute("PlotStyle")]
		[DisplayName("Plot Style")]
		[Browsable(true)]
		public OutputSerieDrawStyle OutputSerieDrawStyle
		{
			get { return _outputSerieDrawStyle; }
			set
			{
				_outputSerieDrawStyle = value;
			}
		}

	
		[Browsable(true)]
		[XmlAttribute]
		[DisplayName("Width")]
		public float Width
		{
			get
			{
				
				return _pen != null ? _pen.Width : 0;
			}
			set
			{
				// Keeps the current color and dash style. Example: setting 2 on a red dashed pen
				// gives a red dashed pen of width 2; with no pen the color is Color.Empty.
				_pen = new Pen(PlotColor, value) { DashStyle = PenStyle };
			}
		}

		void TrackPen()
		{
			
		}

		/// <summary>
		/// Pen style, usually set by the user
		/// </summary>
		[Browsable(true)]
		[DisplayName("Pen Style")]
		[XmlAttribute]
		public DashStyle PenStyle
		{
			get
			{
				return _pen != null ? _pen.DashStyle : DashStyle.Solid;
			}
			set
			{
				// Builds a new pen rather than changing the old one, so a Pen object handed out
				// through the Pen property keeps its style.
				_pen = new Pen(PlotColor, _pen != null ? _pen.Width : 1) { DashStyle = value };
			}
		}
		
		/// <summary>
		/// Minimum painted value
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public double Min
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
		/// Maximum painted value
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public double Max
		{
			get
			{
				
				return 0;
			}
			set
			{
				
			}
		}

		public bool Equals(OutputDescriptor other)
		{
			// Two descriptors with identical settings are still unequal unless they are the same
			// instance.
			return ReferenceEquals(this, other);
		}

		bool IEquatable<OutputDescriptor>.Equals(OutputDescriptor other)
		{
			return Equals(other);
		}

		public override bool Equals(object obj)
		{
			// Through "as", any non-descriptor argument becomes null and compares false.
			return Equals(obj as OutputDescriptor);
		}

		public override int GetHashCode()
		{
			return 0;
		}

		public override string ToString()
		{
			
			return null;
		}

		public bool IsValueInVisibleRange(double value)
		{
			return true;
		}
	}
}
