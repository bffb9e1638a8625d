/*
 * Holds the enabled state, colour and image shared by action-bar items.
 */
using System;
using System.Drawing;

namespace ValbeZa.ChartManager.ActionBar
{
	/// <summary>
	/// Class represents an action item
	/// </summary>
	public class ActionItem
	{
		private Boolean isEnabled;
		private Color color;
		private Image image;

		/// <summary>
		/// Virtual so that subclasses can keep their own storage; TradeSharingItem does this for
		/// IsEnabled and Image.
		/// </summary>
		public virtual Boolean IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		public virtual Image Image
		{
			get { return image; }
			set { image = value; }
		}
	}
}
