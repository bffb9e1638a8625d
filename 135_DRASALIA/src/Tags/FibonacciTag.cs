/*
 * Sets up Fibonacci drawing tags. It defines the level sets, flag options and text placement a tag
 * carries, and the static constructor builds preset tags once. Each preset copies a static array
 * of FibonacciNumber levels into its own list. FanDefault, ArcDefault and RetracementsDefault,
 * along with the Get wrappers, return those same shared instances rather than new ones.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DRASALIA.Tags
{
	public partial class FibonacciTag : DrawingStyleTag
	{
		/// <summary>
		/// None comes first, so a PositionOfText field that was never assigned reads as None.
		/// </summary>
		public enum TextPosition
		{
			None,
			InsideRight,
			InsideLeft,
			OutsideRight,
			OusideLeft
		}
	
		/// <summary>
		/// Each member is its own bit, so options combine with |; for example ShowPrice |
		/// ShowPercent is 0x0C, and a single option is tested with (Options &amp; flag) != 0.
		/// </summary>
		[Flags]
		public enum DisplayOptions
		{
			None                 = 0x00,
			Lock                 = 0x01,
			AutoScale            = 0x02,
			ShowPrice            = 0x04,
			ShowPercent          = 0x08,
			ExtendLeft           = 0x10,
			ExtendRight          = 0x20,
			AnchroLine           = 0x40,
			RightAligned         = 0x80,

		}		
		private static readonly FibonacciNumber[] fibQuad0_3Numbers;
		private static readonly FibonacciNumber[] fibQuad0_Numbers;
		private static readonly FibonacciNumber[] fibNumbers;
		/// <summary>
		/// Every caller gets these same preset instances, so changing their fields or Numbers
		/// changes the preset everywhere.
		/// </summary>
		private static readonly FibonacciTag fibQuad0_3;
		private static readonly FibonacciTag fibQuad0;
		private static readonly FibonacciTag fibRetracementValuesTag;
		private static readonly FibonacciTag fibAggressiveTag;
		public List<FibonacciNumber> Numbers;
		public Pen HelperPen;
		public MagnetizeType Magnetize;
		public FibonacciTag.DisplayOptions Options;
		public FibonacciTag.TextPosition PositionOfText;
		private bool useLogarithmicScale;

		public static FibonacciTag FanDefault
		{
			get
			{
				return fibQuad0_3;
			}
		}

		public static FibonacciTag ArcDefault
		{
			get
			{
				return fibQuad0;
			}
		}

		/// <summary>
		/// The retracement levels from 0 to 1.
		/// </summary>
		public static FibonacciTag RetracementsDefault
		{
			get
			{
				return fibRetracementValuesTag;
			}
		}

		public static FibonacciTag TimeDefault
		{
			get
			{
				return null;
			}
		}

		public static FibonacciTag ProjectionsDefault
		{
			get
			{
				return null;
			}
		}


		public bool UseLogarithmicScale
		{
			get
			{
                return true;
            }
			set
			{
			}
		}

		/// <summary>
		/// pnl is not read; each call returns the same shared instance as FanDefault.
		/// </summary>
		public static FibonacciTag GetFanDefault(object pnl)
		{
			return FanDefault;
		}

		public static FibonacciTag GetArcDefault(object pnl)
		{
			return ArcDefault;
		}

		public static FibonacciTag GetTimeDefault(object pnl)
		{
			return null;
		}

		public static FibonacciTag GetProjectionsDefault(object pnl)
		{
			return null;
		}

		public FibonacciTag(IEnumerable<FibonacciNumber> numbers)
			: this(numbers, null)
		{
		}

		/// <summary>
		/// The List constructor copies the items into a new list, so adding or removing levels on
		/// one tag leaves the source array and other tags unchanged. Magnetize starts at All, while
		/// Options and PositionOfText keep their zero values.
		/// </summary>
		private FibonacciTag(IEnumerable<FibonacciNumber> numbers, Pen pen)
		{
			this.Numbers = new List<FibonacciNumber>(numbers);
			this.HelperPen = pen;
			this.Magnetize = MagnetizeType.All;
		}

		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// This runs once before the type is first used, and it fills the arrays before building
		/// the tags that copy them.
		/// </summary>
		static FibonacciTag()
		{
			fibQuad0_3Numbers = new FibonacciNumber[]
			{
				new FibonacciNumber(0.382, true),
				new FibonacciNumber(0.5, true),
				new FibonacciNumber(0.618, true)
			};
			fibQuad0_Numbers = new FibonacciNumber[]
			{
				new FibonacciNumber(0.382, true),
				new FibonacciNumber(0.5, true),
				new FibonacciNumber(0.618, true),
				new FibonacciNumber(1.0, true)
			};
			fibNumbers = new FibonacciNumber[]
			{
				new FibonacciNumber(0.0, true),
				new FibonacciNumber(0.2361, true),
				new FibonacciNumber(0.382, true),
				new FibonacciNumber(0.5, true),
				new FibonacciNumber(0.618, true),
				new FibonacciNumber(0.764, true),
				new FibonacciNumber(1.0, true)
			};
			fibQuad0_3 = new FibonacciTag((IEnumerable<FibonacciNumber>)fibQuad0_3Numbers, Tag.EmptyPen);
			fibQuad0 = new FibonacciTag((IEnumerable<FibonacciNumber>)fibQuad0_Numbers, Tag.EmptyPen);
			fibRetracementValuesTag = new FibonacciTag((IEnumerable<FibonacciNumber>)fibNumbers, Tag.EmptyPen);
			// The object initializer runs after the constructor, so this preset ends up with a
			// dashed dark-blue pen in place of Tag.EmptyPen.
			fibAggressiveTag = new FibonacciTag((IEnumerable<FibonacciNumber>)fibNumbers, Tag.EmptyPen)
			{
				HelperPen = new Pen(Color.DarkBlue)
				{
					DashStyle = System.Drawing.Drawing2D.DashStyle.Dash
				}
			};
		}
	}
}
