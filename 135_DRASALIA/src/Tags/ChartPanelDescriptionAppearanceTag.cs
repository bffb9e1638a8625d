/*
 * Holds the font, foreground brush and flags used to draw a chart panel's description, plus a
 * table of bitmaps keyed by integer.
 */
using System.Drawing;
using System.Collections.Generic;

namespace DRASALIA.Tags
{
	public partial class ChartPanelDescriptionAppearanceTag : Tag
	{
		Dictionary<int, Bitmap> actionObjects = new Dictionary<int, Bitmap>();

		/// <summary>
		/// Shared fallback instance: 8-point generic sans-serif text in black.
		/// </summary>
		public static readonly ChartPanelDescriptionAppearanceTag Default = new ChartPanelDescriptionAppearanceTag
		{
			Font = new Font(FontFamily.GenericSansSerif, 8f),
			ForeBrush = (SolidBrush)Brushes.Black
		};

		Font _font;
		SolidBrush _forBrush;
		bool _staticForeColors;
		bool _showBoundOnSelect;

		public virtual Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
				// Font, StaticForeColors and ShowBoundOnSelect notify dependents through
				// NoninheritableChildrenUpdating; the ForeBrush setter only stores the value.
				NoninheritableChildrenUpdating();
			}
		}

		public SolidBrush ForeBrush
		{
			get
			{
				return this._forBrush;
			}
			set
			{
				this._forBrush = value;
			}
		}

		public bool StaticForeColors
		{
			get
			{
				return this._staticForeColors;
			}
			set
			{
				this._staticForeColors = value;
				NoninheritableChildrenUpdating();
			}
		}

		public bool ShowBoundOnSelect
		{
			get
			{
				return this._showBoundOnSelect;
			}
			set
			{
				this._showBoundOnSelect = value;
				NoninheritableChildrenUpdating();
			}
		}

		/// <summary>
		/// Exposes the dictionary itself, so callers add and remove bitmaps in place.
		/// </summary>
		public Dictionary<int, Bitmap> ActionObjects
		{
			get
			{
				return actionObjects;
			}
		}

		/// <summary>
		/// The point plays no part here; a null panel gives null, any other panel gives ForeBrush.
		/// </summary>
		public virtual SolidBrush GetBrush(ChartPanel chartPanel, Point p)
		{
			if (chartPanel == null)
				return null;

			return ForeBrush;
		}
	}
}
