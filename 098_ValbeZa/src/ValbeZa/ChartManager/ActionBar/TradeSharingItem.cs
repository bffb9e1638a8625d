/*
 * A trade-sharing action item with display text and the action it triggers. It keeps its own
 * storage for the enabled flag and the image.
 */
namespace ValbeZa.ChartManager.ActionBar
{
    using System.Drawing;
    using ValbeZa.Plugins;

    using System;

    /// <summary>
    /// Class represents a ActionItem for Shared Chart
    /// </summary>
    public class TradeSharingItem : ActionItem
    {
        private Boolean isEnabled;
        private Image image;
        private Image alternateImage;
        private ChartTradeSharingAction action;
        private String text;

        /// <summary>
        /// This override has its own backing field, so the base class's isEnabled is not read or
        /// written through this type. The renderer checks it before raising activation.
        /// </summary>
        public override Boolean IsEnabled
		{
            get { return isEnabled; }
		    set { isEnabled = value; }
		}

        /// <summary>
        /// Backed by this class's own field rather than ActionItem's.
        /// </summary>
        public override Image Image
		{
            get { return image; }
            set { image = value; }
        }

		/// <summary>
		/// Copied into ActionTradeSharingItemEventArgs when this item's half is clicked.
		/// </summary>
		public ChartTradeSharingAction Action
		{
			get { return action; }
            set { action = value; }
        }

		/// <summary>
		/// The label drawn on this item's half; a null item shows an empty label instead.
		/// </summary>
		public String Text
		{
			get { return text; }
			set { text = value; }
		}
	}
}
