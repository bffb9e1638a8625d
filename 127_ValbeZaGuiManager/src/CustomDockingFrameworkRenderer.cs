/*
 * Lets the docking renderer draw an education picture. When the static educationImage is set, each
 * tab is drawn a second time with its text and image moved down, and a scaled copy of the picture
 * is painted at the lower right of the tab strip background. Both overrides first call the base
 * renderer and only then add the education drawing. The tab rectangles live in private NTab
 * fields, so the code reaches them through field accessors built once and shared by every
 * instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using ValbeZa.Plugins;
using ValbeZa.Helper.Reflection;
using ValbeZa.CommonResources;
using System.Linq;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// this class overrides the NDockingFrameworkRenderer to provide a possibility to draw the
    /// big education Icon for each Tab. It needs to overriden since DrawTab() calls are 
    /// not invoked through event handler dispatches
    /// </summary>
	internal sealed class CustomDockingFrameworkRenderer : NDockingFrameworkRenderer
	{
        internal const int EducationIconSize = 16;

        /// <summary>
        /// Format text for the log entry written when DrawEducationImage fails; {0} takes the
        /// exception message.
        /// </summary>
        internal const string ErrorInDraw = "Error on draw: {0}";

		public CustomDockingFrameworkRenderer(FrmMainHost host, ICore core) : base()
		{
			this.host = host;
			this.education = core.EducationManager;
		}

		/// <summary>
		/// Read and write the private m_TextRect and m_ImageRect fields of NTab by name, so a tab's
		/// layout can be shifted for one paint and then put back.
		/// </summary>
		private static readonly Func<NTab, Rectangle> TextRectGetter = ExpressionsExt.GetFieldAccessor<NTab, Rectangle>("m_TextRect");
		private static readonly Action<NTab, Rectangle> TextRectSetter = ExpressionsExt.SetFieldAccessor<NTab, Rectangle>("m_TextRect");
		private static readonly Func<NTab, Rectangle> ImageRectGetter = ExpressionsExt.GetFieldAccessor<NTab, Rectangle>("m_ImageRect");
		private static readonly Action<NTab, Rectangle> ImageRectSetter = ExpressionsExt.SetFieldAccessor<NTab, Rectangle>("m_ImageRect");
		private readonly FrmMainHost host;
		private readonly IEducationManager education;
		private int? tabTextColorValue = null;
		private int? tabStripPlacement = null;
		private Color tabTextColor = Color.Black;
		/// <summary>
		/// Gates both overrides: while it is null, this renderer draws exactly like the base
		/// renderer.
		/// </summary>
		private static Image educationImage;

		private static Image EducationImage
		{
			get
			{
				return null;
			}
		}

		private static Bitmap CreateEducationImage()
		{
			return null;
		}

		#region not so cool stuff
		public override void DrawTab(NTab tab, Graphics g)
		{
			base.DrawTab(tab, g);
			if (educationImage != null)
			{
				this.DrawTabWithEducationOffset(tab, g);
			}
		}

		/// <summary>
		/// Shifts the text by 25 px down and the image by 7 px left and 30 px down, then paints
		/// again. For example, a text rect at (10,5) becomes (10,30) and an image rect at (4,6)
		/// becomes (-3,36). The originals are restored afterwards; without that step, every repaint
		/// would add the offsets again.
		/// </summary>
		private void DrawTabWithEducationOffset(NTab tab, Graphics graphics)
		{
			Rectangle textRect = TextRectGetter(tab);
			TextRectSetter(tab, new Rectangle(textRect.X, textRect.Y + 25, textRect.Width, textRect.Height));
			Rectangle imageRect = ImageRectGetter(tab);
			ImageRectSetter(tab, new Rectangle(imageRect.X - 7, imageRect.Y + 30, imageRect.Width, imageRect.Height));
			base.DrawTab(tab, graphics);
			TextRectSetter(tab, textRect);
			ImageRectSetter(tab, imageRect);
		}

		protected override void DrawTabBackground(Graphics g)
		{
			base.DrawTabBackground(g);
			if (educationImage != null)
			{
				this.DrawEducationImage(g);
			}
		}

		/// <summary>
		/// The picture height is the tab strip display height capped at 275, and its width is 1.54
		/// times that height. A 200 px strip gives a 308x200 copy; a 400 px strip gives 423x275.
		/// The copy sits 10 px from the right of the display rectangle and 10 px above the bottom
		/// of the bounds.
		/// </summary>
		private void DrawEducationImage(Graphics graphics)
		{
			try
			{
				double num = Math.Min(this.host.TabStripControl.DisplayRectangle.Height, 275);
				// A new scaled bitmap is made on every paint and disposed right after drawing.
				Image image = new Bitmap(educationImage, new Size((int)(num * 1.54), (int)num)) as Image;
				graphics.DrawImage(image, this.host.TabStripControl.DisplayRectangle.Width - (int)(num * 1.54) - 10, this.host.TabStripControl.Bounds.Height - (int)num - 10);
				image.Dispose();
			}
			catch (Exception ex)
			{
				// Only the message is logged, so painting of the rest of the strip goes on.
				Log.Error(string.Format(ErrorInDraw, ex.Message));
			}
		}
		#endregion not so cool stuff
	}
}
