/*
 * Shows a row of action items as buttons that are laid out, painted and clicked inside this one
 * action-bar item. SetItems wraps each item in an ActionBarItemButton, lets the derived class
 * adjust the wrapper, and sizes the row. Every paint and mouse call first recomputes the button
 * bounds, because they follow this item's Bounds, which the owner can move. The mouse handlers
 * shift the point they receive by Bounds.Location before testing the buttons. A press followed by
 * a release over the same button reaches the derived class through OnItemClicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ActionBarWidgets;
using Nevron.UI.WinForm.Controls;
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
		/// Button bounds are in the owner's coordinates, starting at Bounds.X, not relative to this
		/// item.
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
		/// Hands back the wrapped items in button order, as a new list.
		/// </summary>
		public List<T> GetItems()
		{
			return items.Select(b => b.GetItem()).ToList();
		}

		/// <summary>
		/// One button for each item, in the item's order.
		/// </summary>
		public void SetItems(List<T> value)
		{
			// The old buttons are dropped. A null list leaves the row empty, so itemSize becomes 0
			// by 0.
			items.Clear();
			foreach (var item in value ?? new List<T>())
			{
				var button = new ActionBarItemButton<T>(item) { Text = item.ToString() };
				// The hook runs before the button joins the list and before the sizing below, so
				// changes it makes to Text or Image count toward the width.
				UpdateItemWrappers(button);
				items.Add(button);
			}
			RecalculateSize();
			owner.Invalidate();
		}

		/// <summary>
		/// Tells a click on an item's button; the derived classes raise their event for it.
		/// </summary>
		protected virtual void OnItemClicked(T item)
		{
		}
		#endregion

		#region Methods

		#region Abstract Methods

		/// <summary>
		/// Called once for each new button in SetItems, so the derived class can adjust the button
		/// before it is measured.
		/// </summary>
		protected abstract void UpdateItemWrappers(ActionBarItemButton<T> item);

		#endregion

		#region Public Methods

		#region Overrides

		public override void DrawItem(Graphics graphics, Rectangle clip)
        {
			RecalculateSize();
			foreach (var button in items)
				button.Paint(graphics);
        }

        public override void OnMouseDown(Point location, MouseButtons button)
        {
			RecalculateSize();
			// The point comes in relative to this item, while the buttons are placed in owner
			// coordinates. Adding Bounds.Location makes the two comparable.
			location.Offset(Bounds.Location);
			foreach (var item in items)
				item.SetInteractiveState(item.CanClick(location) ? InteractiveState.Pressed : InteractiveState.Normal);
        }

		public override void OnMouseLeave()
		{
			foreach (var item in items)
				item.SetInteractiveState(InteractiveState.Normal);
		}

		/// <summary>
		/// A pressed button stays pressed while a mouse button is held, even outside it. All the
		/// others track hover.
		/// </summary>
		public override void OnMouseMove(Point location, MouseButtons button)
        {
			RecalculateSize();
			location.Offset(Bounds.Location);
			foreach (var item in items)
				if (item.GetInteractiveState() != InteractiveState.Pressed || button == MouseButtons.None)
					item.SetInteractiveState(item.ContainsPoint(location) ? InteractiveState.Hover : InteractiveState.Normal);
		}

		/// <summary>
		/// The pressed button that the mouse is released over is clicked.
		/// </summary>
		public override void OnMouseUp(Point location, MouseButtons button)
		{
			RecalculateSize();
			location.Offset(Bounds.Location);
			// The first pressed button is read before OnMouseLeave resets every state to Normal. A
			// release outside it clicks nothing.
			var pressed = items.FirstOrDefault(i => i.GetInteractiveState() == InteractiveState.Pressed);
			OnMouseLeave();
			if (pressed != null && pressed.CanClick(location))
				OnPopupItemSelected(pressed, EventArgs.Empty);
		}

		#endregion

		#region Eventhandling

		/// <summary>
		/// The sender is always the ActionBarItemButton&lt;T&gt; passed by OnMouseUp.
		/// </summary>
		private void OnPopupItemSelected(object sender, EventArgs e)
		{
			OnItemClicked(((ActionBarItemButton<T>)sender).GetItem());
		}
		#endregion

		#region Datahandling

		/// <summary>
		/// Lays the buttons out left to right from the item's place; the item is as wide as they are.
		/// </summary>
		private void RecalculateSize()
		{
			int x = Bounds.X;
			foreach (var button in items)
			{
				// The width is the text width plus 10, plus the image width and 2 when there is an
				// image. For example, text 40 wide with a 16-pixel image gives 40 + 10 + 18 = 68.
				int width = TextRenderer.MeasureText(button.Text ?? string.Empty, PaletteButtonBase.TextFont).Width + 10 + (button.Image == null ? 0 : button.Image.Width + 2);
				button.Bounds = new Rectangle(x, Bounds.Y, width, 22);
				x += width;
			}
			// For buttons 68 and 50 wide the item is 118 by 22. With no buttons it is 0 by 0.
			itemSize = new Size(x - Bounds.X, items.Count == 0 ? 0 : 22);
		}
		#endregion

		#endregion

		#endregion
	}
}
