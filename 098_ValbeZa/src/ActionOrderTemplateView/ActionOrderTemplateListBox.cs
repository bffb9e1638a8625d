/*
 * Shows order template buttons on an action bar. Drawing and mouse moves go to the generic
 * ActionItemControlBase. The class sets each button's text from the template name, marks every
 * button enabled, and turns a clicked item into ItemSelected carrying that item.
 */
using System;
using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.ChartManager.ActionBar;
using ActionBarItems;
using ActionItemControls;

namespace ActionOrderTemplateView
{
    class ActionOrderTemplateListBox : ActionItemControlBase<ActionOrderTemplateItem>
    {
        #region Events

        public event EventHandler<ActionOrderTemplateEventArgs> ItemSelected;

        #endregion

        private int _showLeft;

        public ActionOrderTemplateListBox(ActionBarControls.ActionBarControl owner)
            : base(owner)
        {
        }

        protected override void UpdateItemWrappers(ActionBarItemButton<ActionOrderTemplateItem> itemButton)
        {
            // Runs for each button wrapper; the shown text is the template name, which may still
            // be null.
            itemButton.Text = itemButton.GetItem().OrderTemplateName;
            itemButton.IsEnabled = true;
        }

        public override void DrawItem(Graphics graphics, Rectangle rcPaint)
        {
            base.DrawItem(graphics, rcPaint);
        }

        public override void OnMouseMove(Point ptLoc, MouseButtons buttons)
        {
            base.OnMouseMove(ptLoc, buttons);
        }

        protected override void OnItemClicked(ActionOrderTemplateItem item)
        {
            // Handlers receive the clicked template through ActionOrderTemplateEventArgs.Item.
            ItemSelected?.Invoke(this, new ActionOrderTemplateEventArgs(item));
        }

        /// <summary>
        /// Called when the mouse is pressed down over the control
        /// </summary>
        private void OnMouseDown(Point ptLoc)
        {
            base.OnMouseDown(ptLoc, MouseButtons.Left);
        }

        /// <summary>
        /// Returns the button index at the specified position.
        /// It also returns the button rectangle in the last parameter.
        /// </summary>
        private void GetButtonAtLocation(Point location, out int button, out Rectangle buttonRect)
        {
            // Shifts the point by Bounds.Location before testing each wrapper's Bounds. The first
            // wrapper containing it wins, and -1 with an empty rectangle means no match.
            location.Offset(Bounds.Location);
            button = items.FindIndex(i => i.ContainsPoint(location));
            buttonRect = button < 0 ? new Rectangle() : items[button].Bounds;
        }
    }
}
