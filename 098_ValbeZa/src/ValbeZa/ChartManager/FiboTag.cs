/*
 * Groups a list of levels with helper-line styling, a magnet mode, display and text-position codes
 * and a log-scale flag, all as XML-serializable properties. Numbers is written as repeated inline
 * elements rather than inside a wrapping array element; the rest are written as attributes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using DRASALIA;
using DRASALIA.Tags;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public class FiboTag
	{
		/// <summary>
		/// Neither constructor assigns this field, so it stays null until the Numbers setter
		/// assigns a list.
		/// </summary>
		private List<FiboNumber> numbers;

		private string helperColor;

		private float helperWidth;

		private DashStyle helperDashStyle;

		private MagnetizeType magnetize;

		private int displayOptions;

		private int textPosition;

		private bool useLogarithmicScale;

		public FiboTag(IEnumerable<FiboNumber> numbers, Color helpColor, float helperWidth, DashStyle helperDashStyle, MagnetizeType magnetize, FibonacciTag.DisplayOptions options, FibonacciTag.TextPosition textPosition, bool useLogarithmicScale)
		{
		}

		[XmlElement]
		public List<FiboNumber> Numbers
		{
			get
			{
				return this.numbers;
			}
			set
			{
				this.numbers = value;
			}
		}

		[XmlAttribute]
		public string HelperColor
		{
			get
			{
				return this.helperColor;
			}
			set
			{
				this.helperColor = value;
			}
		}

		[XmlAttribute]
		public float HelperWidth
		{
			get
			{
				return this.helperWidth;
			}
			set
			{
				this.helperWidth = value;
			}
		}

		/// <summary>
		/// DashStyle is an enum, so XmlSerializer writes the member's name rather than its number.
		/// </summary>
		[XmlAttribute]
		public DashStyle HelperDashStyle
		{
			get
			{
				return this.helperDashStyle;
			}
			set
			{
				this.helperDashStyle = value;
			}
		}

		[XmlAttribute]
		public MagnetizeType Magnetize
		{
			get
			{
				return this.magnetize;
			}
			set
			{
				this.magnetize = value;
			}
		}

		/// <summary>
		/// Kept as a plain int, so the XML holds the numeric code and no enum name; any code that
		/// reads it back must cast it.
		/// </summary>
		[XmlAttribute]
		public int DisplayOptions
		{
			get
			{
				return this.displayOptions;
			}
			set
			{
				this.displayOptions = value;
			}
		}

		/// <summary>
		/// Also a plain int, and it is written and read the same way as DisplayOptions.
		/// </summary>
		[XmlAttribute]
		public int TextPosition
		{
			get
			{
				return this.textPosition;
			}
			set
			{
				this.textPosition = value;
			}
		}

		[XmlAttribute]
		public bool UseLogarithmicScale
		{
			get
			{
				return this.useLogarithmicScale;
			}
			set
			{
				this.useLogarithmicScale = value;
			}
		}

		public FiboTag()
		{
		}
	}
}
