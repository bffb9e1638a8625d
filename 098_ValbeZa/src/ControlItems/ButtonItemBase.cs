using System.Drawing;
using System.Windows.Forms;
using ValbeZa.ChartManager.ActionBar;
using ValbeZa.Controls;
using ValbeZa.Controls.Emulation;
using ValbeZa.Plugins;
using ActionBarControls;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace ControlItems
{
    /// <summary>
    /// Base-class for action-bar-items
    /// </summary>
    internal abstract class ButtonItemBase
    {
		#region Memberfields

		/// <summary>
		/// Shared by every item in the process; the static constructor creates it once with the
		/// shared emulation parent.
		/// </summary>
		protected static readonly NButton closeButton;
		/// <summary>
		/// Fixed at (0, 0).
		/// </summary>
		protected static readonly Point origin;

	    protected Size itemSize;

        private int zOrder;
        protected ActionBarControl owner;

        /// <summary>
        /// Where the owner lays the item out, in the owner's client coordinates.
        /// </summary>
        public Rectangle Bounds;

        /// <summary>
        /// The mouse is over the item.
        /// </summary>
        protected bool isHot;
        #endregion

        #region Public

        public int GetZOrder()
        {
            return zOrder;
        }

        public void SetZOrder(int value)
        {
            zOrder = value;
        }

        public void SetIsHot(bool value)
        {
            isHot = value;
        }

        /// <summary>
        /// The text that the owner's tool tip shows over the item; none by default.
        /// </summary>
        public virtual string ToolTipText
        {
            get { return null; }
        }

        public Size GetSize()
        {
            // Returns itemSize as it stands; a derived class must set it or the size is empty (0
            // by 0).
            return this.itemSize;
        }

		#endregion

		#region Static Constructors

			/// <summary>
			/// Runs once before the first instance is made, so all action-bar items share one close
			/// button and one palette.
			/// </summary>
			static ButtonItemBase()
			{

				origin = new Point(0, 0);

				// Parent is set inside the initializer, so the button is attached before
				// BorderOffset and ShowFocusRect are set below.
				closeButton = new NButton
				{
					PaletteInheritance = PaletteInheritance.UseParent,
					RoundedCornersType = ButtonRoundedCornersType.All,
					ButtonRoundedEdgeValue = 10,
					TextAlign = ContentAlignment.MiddleLeft,
					Parent = ControlEmulation.GetBackgroundShadownParent(),
					Palette = { Scheme = ColorScheme.Blue, UseThemes = true, BlendStyle = BlendStyle.Gradient }
				};
				closeButton.ButtonProperties.BorderOffset = 0;
				closeButton.ButtonProperties.ShowFocusRect = false;
            }


		#endregion

		#region Constructors

			protected ButtonItemBase(ActionBarControl owner)
			{
				this.owner = owner;
			}

			#endregion

		#region Methods

		#region Static Methods

			protected static void ResetAppearance()
			{
			}

			/// <summary>
			/// The colour at the middle of the bitmap; Color.Empty for no bitmap.
			/// </summary>
			protected static Color SampleColor(Bitmap bitmap)
			{
				return bitmap == null ? Color.Empty : bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
			}

			/// <summary>
			/// Paints one button of an item: its back, a frame that shows the mouse over it, and its text.
			/// </summary>
			protected static void DrawButton(Graphics graphics, Rectangle bounds, string text, Font font, Color backColor, bool isHot, bool isEnabled)
			{
				using (var back = new SolidBrush(isHot ? ControlPaint.Light(backColor) : backColor))
					graphics.FillRectangle(back, bounds);
				graphics.DrawRectangle(isHot ? Pens.DimGray : Pens.Gray, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				TextRenderer.DrawText(graphics, text ?? string.Empty, font, bounds, isEnabled ? Color.Black : Color.Gray, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}

			/// <summary>
			/// The width of a button that shows the text.
			/// </summary>
			protected static int MeasureButton(string text, Font font)
			{
				return TextRenderer.MeasureText(text ?? string.Empty, font).Width + 10;
			}

			#endregion

		#region Public Methods

		public virtual void OnMouseDown(Point location, MouseButtons button)
        {
        }

        public virtual void OnMouseUp(Point location, MouseButtons button)
        {   
        }

        
        public virtual void OnMouseMove(Point location, MouseButtons button)
        {
        }

        public virtual void OnMouseLeave()
        {
        }

        public virtual void DrawItem(Graphics graphics, Rectangle clipRectangle)
        {
        }

        #endregion

        #region Protected Methods

        protected Bitmap CreateBitmap(Size iSize)
        {
            return new Bitmap(System.Math.Max(1, iSize.Width), System.Math.Max(1, iSize.Height));
        }

        #endregion

        #endregion
    }
}
