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
        #endregion

        #region Public

        public int GetZOrder()
        {
            // Always 0; SetZOrder does not store the value in zOrder.
            return 0;
        }

        public void SetZOrder(int value)
        {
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

			protected static Color SampleColor(Bitmap bitmap)
			{
				// Always Color.Empty, whatever the bitmap, and even for null.
				return Color.Empty;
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
            // Always null, so callers that draw into the result must handle null.
            return null;
        }

        #endregion

        #endregion
    }
}
