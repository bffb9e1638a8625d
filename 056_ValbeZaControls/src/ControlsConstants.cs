/*
 * Shared pixel sizes for toolbar, image-list, tab and chart action-bar images and buttons. The
 * static constructor fixes the toolbar, image-list and tab sizes. ToolbarCommandSize reuses the
 * toolbar image size and DropDownMenuIconSize reuses the tab size.
 */
using System.Drawing;

namespace ValbeZa.Controls
{
	public static class ControlsConstants
	{
		private static readonly Size toolbarImageSize;

		public const int ActionBarObjectHeight = 18;
		public const int ActionBarOneButtonInRowWidth = 44;
		/// <summary>
		/// Width for two buttons in one action-bar row; it also gives the square chart button size
		/// below.
		/// </summary>
		public const int ActionBarTwoButtonInRowWidth = 21;

		private static readonly Size defaultImageListSize;

		private static readonly Size tabImageSize;

		public static Size DefaultImageListSize
		{
			get { return defaultImageListSize; }
		}

		public static Size ToolbarImageSize
		{
			get { return toolbarImageSize; }
		}

		public static Size ToolbarCommandSize
		{
			get { return toolbarImageSize; }
		}

		public static Size TabImageSize
		{
			get { return tabImageSize; }
		}

		public static Size DropDownMenuIconSize
		{
			get { return TabImageSize; }
		}

		public static Size ChartActionBarButtonSize
		{
			get { return chartActionBarButtonSize; }
		}
		/// <summary>
		/// Built from the constant, so it is 21 by 21; the static constructor never sets it.
		/// </summary>
		private static readonly Size chartActionBarButtonSize = new Size(ActionBarTwoButtonInRowWidth, ActionBarTwoButtonInRowWidth);

		static ControlsConstants()
		{
			// Toolbar images and commands are 20 by 20, image lists 64 by 64, and tabs and
			// drop-down icons 19 by 19.
			toolbarImageSize = new Size(20, 20);
			defaultImageListSize = new Size(64, 64);
			tabImageSize = new Size(19, 19);
		}
	}
}
