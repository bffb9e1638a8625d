/*
 * Declares how candles are drawn. A base TagCandleAppearance holds the up, down and partial pens
 * and brushes, and subclasses supply their own virtual Paint, which receives the Graphics and the
 * integers x1, x0, x2, o, h, l and c. The box, volume and shadow variants share an abstract base
 * that takes another appearance through its protected constructor. The base, Darvas and Renko
 * types each expose a static Default built by their static constructor.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DRASALIA.Tags
{
    public class TagCandleAppearance : Tag
    {
        /// <summary>
        /// This is a public, non-readonly field, so all readers share the instance it holds and
        /// code can replace it at run time.
        /// </summary>
        public static TagCandleAppearance Default;
        /// <summary>
        /// The brush slots are typed object, so any value can be stored in them and code that reads
        /// them must check or cast the type.
        /// </summary>
        public object CandleDown;
        public object CandleUp;
        public object PartialCandleUpBrush;
        public object PartialCandleDownBrush;
        public Pen LineUp;
        public Pen LineDown;
        public Pen MiniCandleDown;
        public Pen MiniCandleUp;
        public Pen MiniCandleLine;
        public Pen PartialCandleUpPen;
        public Pen PartialCandleDownPen;
        public bool Unbordered;
        public int MinWidth;

        static TagCandleAppearance()
        {
            Default = new TagCandleAppearance();
        }

        /// <summary>
        /// Paint is virtual, so a caller holding a TagCandleAppearance reference gets the
        /// subclass's drawing; the base implementation draws nothing.
        /// </summary>
        public virtual void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
        {
        }

        protected object GetCandleBrush(bool up, bool isPartial)
        {
            return null;
        }

        protected Pen GetMiniPenIfPartial(bool up, bool isPartial)
        {
            return null;
        }
    }

	public class TagCandleAppearanceBar : TagCandleAppearance
	{
		private Pen barCandleUp; 
		private Pen barCandleDown; 

		public Pen BarCandleUp
		{
			get
            {
                return null;
			}
			set
			{
			}
		}

		public Pen BarCandleDown
		{
			get
			{
                return null;
			}
			set
			{
			}
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}

		private Pen GetBarPen(bool up, bool isPartial)
		{
            return null;
		}
	}

	public class TagCandleAppearanceBox : TagCandleAppearanceWithInner
	{
		public TagCandleAppearanceBox(TagCandleAppearance inner)
			: base(inner)
		{
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}

	public class TagCandleAppearanceVolume : TagCandleAppearanceWithInner
	{
		public TagCandleAppearanceVolume(TagCandleAppearance inner)
			: base(inner)
		{
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}

	public class TagCandleAppearanceBoxShadow : TagCandleAppearanceWithInner
	{
		public TagCandleAppearanceBoxShadow(TagCandleAppearance inner)
			: base(inner)
		{
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}


    /// <summary>
    /// The class is abstract with a protected constructor, so it is only created through a subclass
    /// that supplies the inner appearance.
    /// </summary>
    public abstract class TagCandleAppearanceWithInner : TagCandleAppearance
	{
        /// <summary>
        /// Being readonly, this field can only be assigned inside a constructor of this class.
        /// </summary>
        private readonly TagCandleAppearance inner;

        private TagCandleAppearance GetInner()
		{
            return null;
		}

		protected TagCandleAppearanceWithInner(TagCandleAppearance inner)
		{
		}

		protected object GetBrush(bool up, bool isPartial)
		{
			return null;
		}

		protected Pen GetMiniCandleLinePen()
		{
			return null;
		}

		protected Pen GetLinePen(bool up)
		{
			return null;
		}

		protected Pen GetMiniLinePen(bool up)
		{
			return null;
		}
	}

	public class TagCandleAppearanceDarvasBox : TagCandleAppearance
	{
		/// <summary>
		/// This new static field of the same name hides TagCandleAppearance.Default, so
		/// TagCandleAppearanceDarvasBox.Default and the base's Default are separate objects.
		/// </summary>
		public static TagCandleAppearanceDarvasBox Default;

		static TagCandleAppearanceDarvasBox()
		{
			Default = new TagCandleAppearanceDarvasBox();
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}

	/// <summary>
	/// Renko has no Paint override, so drawing falls through to the base TagCandleAppearance.Paint.
	/// </summary>
	public class TagCandleAppearanceRenko : TagCandleAppearance
	{
		public static TagCandleAppearanceRenko Default;

		static TagCandleAppearanceRenko()
		{
			Default = new TagCandleAppearanceRenko();
		}
	}

	public class TagCandleAppearancePointFigure : TagCandleAppearance
	{
		public TagCandleAppearancePointFigure(TagCandleAppearance appearance)
		{
		}

		public override void Paint(Graphics g, bool up, bool isPartial, int x1, int x0, int x2, int o, int h, int l, int c)
		{
		}
	}
}
