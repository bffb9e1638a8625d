using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.ChartManager.ActionBar;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ActionBarControls;
using ActionBarItems;
using ControlItems;

namespace ActionItemControls
{
	/// <summary>
	/// Base class for action-bar-items
	/// </summary>
    internal abstract class ActionItemControlBase<T> : ButtonItemBase where T : ActionItem
	{
		/// <summary>
		/// Readonly fixes the list instance; its contents can still change. It starts empty.
		/// </summary>
		protected readonly List<ActionBarItemButton<T>> items = new List<ActionBarItemButton<T>>();

		#region Constructors

		protected ActionItemControlBase(ActionBarControl owner)
			: base(owner)
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Always null, not an empty list, and SetItems drops its argument.
		/// </summary>
		public List<T> GetItems()
		{
			return null;
		}

		public void SetItems(List<T> value)
		{
		}
		#endregion

		#region Methods

		#region Abstract Methods

		/// <summary>
		/// Derived classes must supply this to keep one button wrapper in step with its item.
		/// </summary>
		protected abstract void UpdateItemWrappers(ActionBarItemButton<T> item);

		#endregion

		#region Public Methods

		#region Overrides

		/// <summary>
		/// Drawing and mouse overrides here do nothing and do not call the base versions.
		/// </summary>
		public override void DrawItem(Graphics graphics, Rectangle clip)
        {
        }

        public override void OnMouseDown(Point location, MouseButtons button)
        {
        }

		public override void OnMouseLeave()
		{
		}

		public override void OnMouseMove(Point location, MouseButtons button)
        {
		}

		public override void OnMouseUp(Point location, MouseButtons button)
		{
		}

		#endregion

		#region Eventhandling

		private void OnPopupItemSelected(object sender, EventArgs e)
		{
		}
		#endregion

		#region Datahandling

		private void RecalculateSize()
		{
		}
		#endregion

		#endregion

		#endregion
	}
}
