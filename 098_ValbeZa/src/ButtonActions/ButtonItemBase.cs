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
			get { return null; }
			set { }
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
        }

        public override void OnMouseUp(Point position, MouseButtons button)
        {
        }

        public override void OnMouseMove(Point position, MouseButtons button)
        {
        }

        public override void OnMouseLeave()
        {
        }
        #endregion
	}
}
