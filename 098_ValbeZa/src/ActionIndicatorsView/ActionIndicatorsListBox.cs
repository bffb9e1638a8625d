using ValbeZa.ChartManager.ActionBar;
using ValbeZa.Plugins;
using ControlItems;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ActionIndicatorsView
{
    /// <summary>
    /// Button-strip control that lists the chart's indicators and reports clicks through three
    /// separate events.
    /// </summary>
    class ActionIndicatorsListBox : ButtonItemBase
    {
        #region Members

        /// <summary>
        /// A single static font is shared by every instance and created once per process, so it
        /// must not be disposed by an instance.
        /// </summary>
        private static readonly Font Font = new Font("Microsoft Sans Serif", 7.6f, FontStyle.Regular);
        private readonly List<ActionIndicatorsItem> _Items;
        /// <summary>
        /// Horizontal scroll offset of the strip; it starts at zero, with the first item at the
        /// left edge.
        /// </summary>
        private int _showLeft = 0;
        #endregion

        #region Events

        /// <summary>
        /// Each event passes the affected ActionIndicatorsItem in ActionIndicatorsEventArgs;
        /// subscribers tell selection, activation and change apart by the event they handle.
        /// </summary>
        public event EventHandler<ActionIndicatorsEventArgs> ItemSelected;
        public event EventHandler<ActionIndicatorsEventArgs> ItemActivated;
        public event EventHandler<ActionIndicatorsEventArgs> ItemChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Hidden from the designer property grid, so the list is filled only from code.
        /// </summary>
        [Browsable(false)]
        public List<ActionIndicatorsItem> Items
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
        public override void OnMouseLeave()
        {
        }

        private Color GetButtonBackColor(Graphics graphics, int itemIndex, Rectangle buttonRect, Point mouseLocation)
        {
            return Color.Empty;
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

        public void AddItem(ActionIndicatorsItem itemToRefresh)
        {
        }
        private void Refresh(ActionIndicatorsItem itemToRefresh)
        {
        }
        private void ScrollTo(int itemIndex)
        {
        }

        private void RefreshByInventaryNameSafe(ActionIndicatorsItem itemToUpdate)
        {
        }

        private string GetUpperText(ActionIndicatorsItem item)
        {
            return null;
        }
        #endregion
    }
}
