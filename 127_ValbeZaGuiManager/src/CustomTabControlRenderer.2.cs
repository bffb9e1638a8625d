/*
 * Draws Nevron tabs with a custom look. Each tab is painted through CustomGdiDrawingHelper with a
 * theme chosen from its selection state and the renderer's item theme. A tab gets a close button
 * only when its text exactly matches the TabName of an entry in WorkspaceHandler.ActionTabInfos.
 * The background comes from the base renderer and is then edged with shadow bands beside the tab
 * area, on the sides given by the docking side. The bands are measured from the first and last
 * tab, or from the tab strip when there are no tabs or no selection. Tab text is black.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.GuiManager
{
	#region GuiManager

	/// <summary>
	/// Plugs into the Nevron tab control by overriding the base renderer's drawing hooks.
	/// </summary>
	internal sealed class CustomTabControlRenderer : NTabControlRenderer
	{
		#region Public Methods

		public override void DrawTab(NTab tab, Graphics g)
		{
			// While the main form's direct child controls include any standard WinForms
			// TabControl, the tab is left completely undrawn by this renderer, close button
			// included.
			if (Globals.MainForm.Controls.Cast<Control>().FirstOrDefault(c => c is TabControl) != null)
				return;

			// Selected tabs use Active, and unselected tabs use Highlite under ItemTheme.Blue or
			// Standard otherwise. Example: an unselected tab with ItemTheme.Blue gets Highlite, so
			// its close button later gets the Highlight theme.
			TabTheme th = (tab.Selected) ? TabTheme.Active : ((base.ItemTheme != ItemTheme.Blue) ? TabTheme.Standard : TabTheme.Highlite);
			CustomGdiDrawingHelper.DrawTab(g, tab, th, false);
			bool hasCloseButton = false;
			// The scan runs through every entry even after a match. Duplicate names change
			// nothing, because the flag only ever goes from false to true. The comparison is an
			// exact, case-sensitive string match against the tab text.
			foreach (var item in ValbeZa.UserInterface.WorkspaceHandler.ActionTabInfos)
			{
				if (item.TabName == tab.Text)
				{
					hasCloseButton = true;
				}
			}

			// Disabled tabs get no close button. Any theme other than Standard (Active or
			// Highlite) gives the Highlight close-button theme, and only the X of the close-button
			// host is passed on.
			if (tab.Enabled && hasCloseButton)
			{
				NPointF location = tab.CloseButtonHost.GetLocation();
				CustomGdiDrawingHelper.DrawCloseButton(g, (int)location.X, tab.Color, (th != TabTheme.Standard) ? CloseButtonTheme.Highlight : CloseButtonTheme.Standard);
			}
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// The base background is drawn first so the shadow bands land on top of it; swapping the
		/// two calls would let the background cover the shadows.
		/// </summary>
		protected override void DrawTabBackground(Graphics g)
		{
			base.DrawTabBackground(g);
			this.DrawDockShadow(g);
		}

		/// <summary>
		/// Text color is fixed regardless of theme, selection or tab color.
		/// </summary>
		protected override Color GetTabTextColor()
		{
			return Color.Black;
		}

		#endregion Protected Methods

		#region Private Methods

		/// <summary>
		/// Paints shadow bands for the docked side. scaledSize, DPI-scaled from 6, pushes a left
		/// band out past the left margin, and scaledSize2, scaled from 2, widens each band. Top and
		/// Bottom draw a band on both sides, Left draws only a right band, and Right only a left
		/// band.
		/// </summary>
		private void DrawDockShadow(Graphics g)
		{
			// An undocked control gets no shadow at all.
			if (this.TabControl.Docking == NTabDocking.None)
			{
				return;
			}

			float scaledSize = DpiProvider.Instance.GetScaledSize((float)6);
			float scaledSize2 = DpiProvider.Instance.GetScaledSize((float)2);
			NControl nhost = g.GetNHost();
			// A margin that is null counts as 0; otherwise it is rounded to whole pixels.
			int marginLeft = (nhost.Margins.Left == null) ? 0 : nhost.Margins.Left.Round();
			int marginTop = (nhost.Margins.Top == null) ? 0 : nhost.Margins.Top.Round();
			int marginRight = (nhost.Margins.Right == null) ? 0 : nhost.Margins.Right.Round();
			int marginBottom = (nhost.Margins.Bottom == null) ? 0 : nhost.Margins.Bottom.Round();

			switch (this.TabControl.Docking)
			{
				case NTabDocking.Top:
					{
						NPointF location;
						// With at least one tab and a selection, the left band ends at the first
						// tab's X and the right band starts at the last tab's right edge.
						if (this.TabControl.TabCount > 0 && this.TabControl.SelectedIndex > -1)
						{
							location = this.TabControl.Tabs[0].GetLocation();
							float x = location.X;
							location = this.TabControl.Tabs[this.TabControl.TabCount - 1].GetLocation();
							float lastTabX = location.X;
							NSizeF size = this.TabControl.Tabs[this.TabControl.TabCount - 1].GetSize();
							float frameRight = lastTabX + size.Width;
							// Example: marginLeft 4, first tab X 20, scaled sizes 6 and 2. The
							// band starts at -2 and is 20 - 4 + 2 = 18 wide, so it ends at 16.
							NRectangleF fr = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, x - (float)marginLeft + scaledSize2, this.TabControl.GetSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToLeft(g, fr, 0, 0, 0);

							// The right band runs from the last tab's right edge to the host's
							// client width minus the right margin, plus scaledSize2. Its height
							// comes from the host size, while the left band's height comes from
							// the tab control.
							NRectangleF fr2 = new NRectangleF(frameRight, (float)marginTop, ((float)nhost.GetClientSize().Width - frameRight - (float)marginRight) + scaledSize2, (float)nhost.GetSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToRight(g, fr2, 0, 0, 0);
							return;
						}
						// With no tabs or no selection, the left and right edges of the tab strip
						// itself are used instead.
						location = this.TabControl.TabStrip.GetLocation();
						NRectangleF fr3 = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, location.X - (float)marginLeft + scaledSize2, this.TabControl.GetSize().Height - (float)marginTop - (float)marginBottom);
						NSizeF size2 = this.TabControl.TabStrip.GetSize();
						float frameRight2 = location.X + size2.Width;
						CustomGdiDrawingHelper.DrawShadowToLeft(g, fr3, 0, 0, 0);
						NRectangleF fr4 = new NRectangleF(frameRight2, (float)marginTop, nhost.GetClientSize().Width - frameRight2 - (float)marginRight + scaledSize2, this.TabControl.GetSize().Height - (float)marginTop - (float)marginBottom);
						CustomGdiDrawingHelper.DrawShadowToRight(g, fr4, 0, 0, 0);
						return;
					}
				case NTabDocking.Bottom:
					{
						NPointF location;
						// Same measurement as the Top case, but both band heights come from the
						// host's client height.
						if (this.TabControl.TabCount > 0 && this.TabControl.SelectedIndex > -1)
						{
							location = this.TabControl.Tabs[0].GetLocation();
							float x2 = location.X;
							location = this.TabControl.Tabs[this.TabControl.TabCount - 1].GetLocation();
							float lastTabX = location.X;
							NSizeF size = this.TabControl.Tabs[this.TabControl.TabCount - 1].GetSize();
							float frameRight3 = lastTabX + size.Width;
							NRectangleF fr5 = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, x2 - (float)marginLeft + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToLeft(g, fr5, 0, 0, 0);
							NRectangleF fr6 = new NRectangleF(frameRight3, (float)marginTop, nhost.GetClientSize().Width - frameRight3 - (float)marginRight + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToRight(g, fr6, 0, 0, 0);
							return;
						}
						location = this.TabControl.TabStrip.GetLocation();
						NRectangleF fr7 = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, location.X - (float)marginLeft + scaledSize2, this.TabControl.GetSize().Height - (float)marginTop - (float)marginBottom);
						NSizeF size3 = this.TabControl.TabStrip.GetSize();
						float frameRight4 = location.X + size3.Width;
						NRectangleF fr8 = new NRectangleF(frameRight4, (float)marginTop, nhost.GetClientSize().Width - frameRight4 - (float)marginRight + scaledSize2, this.TabControl.GetSize().Height - (float)marginTop - (float)marginBottom);
						CustomGdiDrawingHelper.DrawShadowToLeft(g, fr7, 0, 0, 0);
						CustomGdiDrawingHelper.DrawShadowToRight(g, fr8, 0, 0, 0);
						return;
					}
				case NTabDocking.Left:
					{
						NPointF location;
						// Docked left: only a band to the right, starting at the first tab's X and
						// reaching toward the host's client width.
						if (this.TabControl.TabCount > 0 && this.TabControl.SelectedIndex > -1)
						{
							location = this.TabControl.Tabs[0].GetLocation();
							float x3 = location.X;
							NRectangleF fr9 = new NRectangleF(x3, (float)marginTop, nhost.GetClientSize().Width - x3 - (float)marginBottom + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToRight(g, fr9, 0, 0, 0);
							return;
						}
						NPointF location2 = this.TabControl.TabStrip.GetLocation();
						location = this.TabControl.TabStrip.GetLocation();
						NRectangleF fr10 = new NRectangleF(location2.X + location.X, (float)marginTop, nhost.GetClientSize().Width - location2.X - location.X - (float)marginBottom + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
						CustomGdiDrawingHelper.DrawShadowToRight(g, fr10, 0, 0, 0);
						return;
					}
				case NTabDocking.Right:
					{
						NPointF location;
						if (this.TabControl.TabCount > 0 && this.TabControl.SelectedIndex > -1)
						{
							location = this.TabControl.Tabs[0].GetLocation();
							float x4 = location.X;
							// Docked right: only a band to the left, ending scaledSize2 past the
							// first tab's X. Example: marginLeft 4, scaled 6 and 2, tab X 100: the
							// band starts at -2 and is 100 - (-2) + 2 = 104 wide.
							NRectangleF fr11 = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, x4 - ((float)marginLeft - scaledSize) + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
							CustomGdiDrawingHelper.DrawShadowToLeft(g, fr11, 0, 0, 0);
							return;
						}
						NPointF location2 = this.TabControl.TabStrip.GetLocation();
						location = this.TabControl.TabStrip.GetLocation();
						NRectangleF fr12 = new NRectangleF((float)marginLeft - scaledSize, (float)marginTop, location2.X + location.X - ((float)marginLeft - scaledSize) + scaledSize2, nhost.GetClientSize().Height - (float)marginTop - (float)marginBottom);
						CustomGdiDrawingHelper.DrawShadowToLeft(g, fr12, 0, 0, 0);
						break;
					}
				// Any other docking value draws nothing.
				default:
					return;
			}
		}

		#endregion Private Methods
	}

	#endregion GuiManager
}
