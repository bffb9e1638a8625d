namespace ButtonActions
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ValbeZa.Controls.Emulation;
	using System.Drawing;

	/// <summary>
	/// Base for action-bar buttons whose entries are of type T; derived classes supply the
	/// per-entry text and state.
	/// </summary>
	internal abstract class ButtonItemBase<T> : ControlItems.ButtonItemBase
	{
		protected readonly List<T> items;
	    protected Int32 index;
	    protected Boolean? checkState;
		[Browsable(false)]
		public List<T> Items
		{
			get { return items; }
			set
			{
				items.Clear();
				if (value != null)
					items.AddRange(value);
				itemSize = new Size(items.Count * 2 * HalfWidth, Height);
				owner.Invalidate();
			}
		}

		/// <summary>
		/// Each entry shows as two buttons side by side, its left and its right half.
		/// </summary>
		protected const int HalfWidth = 44;
		protected const int Height = 22;

		protected ButtonItemBase(ActionBarControls.ActionBarControl owner)
			: base(owner)
		{
			items = new List<T>();
			index = -1;
		}

		/// <summary>
		/// The entry and the half of it at the point (in the item's own coordinates); -1 off the entries.
		/// </summary>
		protected Int32 HitTest(Point position, out Boolean right)
		{
			right = position.X % (2 * HalfWidth) >= HalfWidth;
			int i = position.X / (2 * HalfWidth);
			return position.X < 0 || position.Y < 0 || position.Y >= Height || i >= items.Count ? -1 : i;
		}

		/// <summary>
		/// Paints each entry's two halves with their texts, the half under the mouse lighter.
		/// </summary>
		public override void DrawItem(Graphics graphics, Rectangle clipRectangle)
		{
			for (int i = 0; i < items.Count; i++)
				for (int side = 0; side < 2; side++)
				{
					var bounds = new Rectangle(Bounds.X + (2 * i + side) * HalfWidth, Bounds.Y, HalfWidth, Height);
					DrawButton(graphics, bounds, GetItemText(items[i], side == 1), SystemFonts.DefaultFont, side == 0 ? Color.PaleGreen : Color.LightSalmon, index == i && checkState == (side == 1), true);
				}
		}

	    /// <summary>
	    /// The right flag selects which side of an entry is addressed, so text and state can differ
	    /// per side.
	    /// </summary>
	    protected abstract void UpdateItemState(T actionItem, Boolean right);

	    protected abstract System.String GetItemText(T actionItem, Boolean right);

        #region Mouse Handlers

        public override void OnMouseDown(Point position, MouseButtons button)
        {
            bool right;
            index = HitTest(position, out right);
            checkState = right;
        }

        /// <summary>
        /// A click is a press and release on the same half of an entry: that half acts.
        /// </summary>
        public override void OnMouseUp(Point position, MouseButtons button)
        {
            bool right;
            if (button == MouseButtons.Left && index >= 0 && HitTest(position, out right) == index && checkState == right)
                UpdateItemState(items[index], right);
        }

        public override void OnMouseMove(Point position, MouseButtons button)
        {
            if (button != MouseButtons.None)
                return;
            bool right;
            index = HitTest(position, out right);
            checkState = right;
        }

        public override void OnMouseLeave()
        {
            index = -1;
            checkState = null;
        }
        #endregion
	}
}
