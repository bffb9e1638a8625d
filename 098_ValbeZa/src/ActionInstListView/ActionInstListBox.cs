using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Nevron.UI.WinForm.Controls;
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.ChartManager.ActionBar;
using ControlItems;

namespace ActionInstListView
{
    /// <summary>
    /// Button-strip control that shows the instrument lists and raises ItemSelected when one is
    /// picked.
    /// </summary>
    class ActionInstListBox : ButtonItemBase
    {
        #region Members
        /// <summary>
        /// Static and shared by all instances, at 8.25 points, slightly larger than the 7.6-point
        /// font of the indicators strip.
        /// </summary>
        private static readonly Font Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
        /// <summary>
        /// Public fields, not properties, so they do not appear in designer binding or change
        /// notification.
        /// </summary>
        public string PrimaryText;
        public string SecondaryText;
        private readonly List<ActionInstListItem> _Items;
        /// <summary>
        /// Horizontal scroll offset of the strip, starting at zero.
        /// </summary>
        private int _showLeft = 0;
        #endregion

        #region Events
        /// <summary>
        /// The only event this control raises; the args carry the chosen ActionInstListItem.
        /// </summary>
        public event EventHandler<ActionInstListItemEventArgs> ItemSelected;
        #endregion

        #region Properties
        /// <summary>
        /// Hidden from the designer, so items are supplied only from code.
        /// </summary>
        [Browsable(false)]
        public List<ActionInstListItem> Items
        {
            get { return null; }
            set { }
        }

        #endregion

        #region Overridden Base Members

        public override void OnMouseDown(Point ptLoc, MouseButtons buttons)
        {
        }

        public override void OnMouseUp(Point ptLoc, MouseButtons buttons)
        {
        }

        public override void OnMouseMove(Point ptLoc, MouseButtons buttons)
        {
        }

        private void DrawButton(Graphics graphics, int itemIndex, Rectangle buttonRect)
        {
        }

        public override void DrawItem(Graphics graphics, Rectangle rcPaint)
        {
        }

        private void Init()
        {
        }

        /// <summary>
        /// Returns the state of the button
        /// </summary>
        protected InteractiveState GetInteractiveState(int index, Rectangle rect, Point mouseLocation)
        {
            return default(InteractiveState);
        }
        #endregion

        #region Subroutines
        /// <summary>
        /// Called when the mouse is pressed down over the control
        /// </summary>
        private void OnMouseDown(Point ptLoc)
        {
        }

        /// <summary>
        /// Returns the button index at the specified position.
        /// It also returns the button rectangle in the last parameter.
        /// </summary>
        private void GetButtonAtLocation(Point location, out int button, out Rectangle buttonRect)
        {
            button = 0;
            buttonRect = new Rectangle();
        }
        #endregion

        #region Functions
        private Rectangle GetSignalRectangle(int itemIndex)
        {
            return new Rectangle();
        }

        private void Refresh(ActionInstListItem itemToRefresh)
        {
        }        

        private string GetUpperText(ActionInstListItem item)
        {
            return null;
        }
        #endregion
    }
}
