/*
 * Holds text styling for a Tag, made up of a fill brush, a text brush, an outline pen and a font,
 * each behind a virtual get/set property over a private field, so subclasses can override either
 * side.
 */
using System.Drawing;

namespace DRASALIA.Tags
{
	public class TagTextAppearance : Tag
	{
		private static readonly Font defaultFont = new Font("Arial", 10);
		private static readonly Brush emptyBrush = new SolidBrush(Color.Empty);

		private Brush fill;
		private Pen outline;
		private Brush text;
		private Font font;

		public TagTextAppearance(Font font)
		{
			this.font = font;
		}

		public virtual Brush Fill
		{
			get
			{
				return fill;
			}
			set
			{
				fill = value;
			}
		}

		public virtual Pen Outline
		{
			get
			{
				return outline;
			}
			set
			{
				outline = value;
			}
		}

		public virtual Brush Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public virtual Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		/// <summary>
		/// Passes the static Arial 10 font itself, so Default.Font and defaultFont are one object
		/// until Font is reassigned.
		/// </summary>
		public static TagTextAppearance Default = new TagTextAppearance(defaultFont);
		
		/// <summary>
		/// Static and writable, so reassigning it changes the value seen by every reader.
		/// </summary>
		public static string SizeMask = "####";

		public Brush GetTextBrush(MarketChart chart, out bool isNew)
		{
			isNew = false;

			return null;
		}

		public override object Clone()
		{
			return null;
		}
	}
}
