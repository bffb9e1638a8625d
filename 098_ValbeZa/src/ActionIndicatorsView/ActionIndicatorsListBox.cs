/*
 * Draws a row of indicator buttons in an action bar and turns mouse input into indicator events.
 * Each button's place is worked out on demand by adding up the measured widths of the buttons
 * before it. The same rectangles drive drawing, hit testing and the overall size, so they always
 * agree. Mouse moves store the hovered index, which drawing reads back as the hover state. A right
 * click raises ItemSelected; a left click raises ItemChanged for an indicator already on the chart
 * and ItemActivated otherwise.
 */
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
    class ActionIndicatorsListBox : ButtonItemBase
    {
        #region Members

        private static readonly Font Font = new Font("Microsoft Sans Serif", 7.6f, FontStyle.Regular);
        /// <summary>
        /// Created once in the constructor and never replaced; the Items setter and AddItem change
        /// its contents in place.
        /// </summary>
        private readonly List<ActionIndicatorsItem> _Items;
        /// <summary>
        /// Index of the first button laid out and drawn; drawing and hit testing skip the buttons
        /// before it, and positions are measured from it.
        /// </summary>
        private int _showLeft = 0;
        #endregion

        #region Events

        public event EventHandler<ActionIndicatorsEventArgs> ItemSelected;
        public event EventHandler<ActionIndicatorsEventArgs> ItemActivated;
        public event EventHandler<ActionIndicatorsEventArgs> ItemChanged;

        #endregion

        #region Properties

        [Browsable(false)]
        public List<ActionIndicatorsItem> Items
        {
            get { return _Items; }
            set
            {
                // Setting null leaves the list empty; either way Init must run so the size and
                // repaint follow the new contents.
                _Items.Clear();
                if (value != null)
                    _Items.AddRange(value);
                Init();
            }
        }

        public ActionIndicatorsListBox(ActionBarControls.ActionBarControl owner)
            : base(owner)
        {
            _Items = new List<ActionIndicatorsItem>();
            Init();
        }

        /// <summary>
        /// Index under the mouse, or -1 when there is none; OnMouseMove and OnMouseLeave write it
        /// and GetInteractiveState reads it.
        /// </summary>
        private int _hotIndex = -1;
        #endregion

        #region Overridden Base Members

        /// <summary>
        /// The left button puts the indicator on the chart or takes it off; the right one selects it.
        /// </summary>
        public override void OnMouseDown(Point ptLoc, MouseButtons buttons)
        {
            int button;
            Rectangle buttonRect;
            GetButtonAtLocation(ptLoc, out button, out buttonRect);
            // A click between or past the buttons does nothing, which also keeps the private
            // overload from indexing with -1.
            if (button < 0)
                return;
            // Mouse buttons other than right and left are ignored.
            if (buttons == MouseButtons.Right)
                ItemSelected?.Invoke(this, new ActionIndicatorsEventArgs(_Items[button]));
            else if (buttons == MouseButtons.Left)
                OnMouseDown(ptLoc);
        }

        public override void OnMouseUp(Point ptLoc, MouseButtons buttons)
        {
        }

        public override void OnMouseMove(Point ptLoc, MouseButtons buttons)
        {
            int button;
            Rectangle buttonRect;
            GetButtonAtLocation(ptLoc, out button, out buttonRect);
            _hotIndex = button;
        }
        public override void OnMouseLeave()
        {
            _hotIndex = -1;
        }

        /// <summary>
        /// An indicator on the chart shows in its colour (or steel blue), one off it in the control's colour.
        /// </summary>
        private Color GetButtonBackColor(Graphics graphics, int itemIndex, Rectangle buttonRect, Point mouseLocation)
        {
            var item = _Items[itemIndex];
            return !item.ExistsOnChart ? SystemColors.Control : item.Color.IsEmpty ? Color.LightSteelBlue : item.Color;
        }

        public override void DrawItem(Graphics graphics, Rectangle rcPaint)
        {
            for (int i = _showLeft; i < _Items.Count; i++)
            {
                // Rectangles are in the control's own coordinates, so each is moved by
                // Bounds.Location before drawing.
                var rect = GetSignalRectangle(i);
                rect.Offset(Bounds.Location);
                DrawButton(graphics, rect, GetUpperText(_Items[i]), Font, GetButtonBackColor(graphics, i, rect, Point.Empty), GetInteractiveState(i, rect, Point.Empty) == InteractiveState.Hover, true);
            }
        }

        private void Init()
        {
            // The width is the right edge of the last button plus the 2-pixel gap: buttons 40 and
            // 30 wide give 42 + 30 + 2 = 74. With no items the size is empty.
            itemSize = _Items.Count == 0 ? Size.Empty : new Size(GetSignalRectangle(_Items.Count - 1).Right + 2, 22);
            // Asks the owner to repaint after every list change, so the new size and buttons show.
            owner.Invalidate();
        }

        /// <summary>
        /// Returns the state of the button
        /// </summary>
        protected InteractiveState GetInteractiveState(int index, Rectangle rect, Point mouseLocation)
        {
            return index == _hotIndex ? InteractiveState.Hover : InteractiveState.Normal;
        }
        #endregion

        #region Subroutines
        /// <summary>
        /// Called when the mouse is pressed down over the control
        /// </summary>
        private void OnMouseDown(Point ptLoc)
        {
            int button;
            Rectangle buttonRect;
            GetButtonAtLocation(ptLoc, out button, out buttonRect);
            // Indexes without a check, so the point must lie on a button; the public overload
            // tests that first.
            var item = _Items[button];
            // An indicator already on the chart raises ItemChanged and one not on it raises
            // ItemActivated; the flag itself is not changed here.
            if (item.ExistsOnChart)
                ItemChanged?.Invoke(this, new ActionIndicatorsEventArgs(item));
            else
                ItemActivated?.Invoke(this, new ActionIndicatorsEventArgs(item));
        }

        /// <summary>
        /// Returns the button index at the specified position (-1 off the buttons).
        /// It also returns the button rectangle in the last parameter.
        /// </summary>
        private void GetButtonAtLocation(Point location, out int button, out Rectangle buttonRect)
        {
            // Linear scan from the first shown button; the first rectangle that contains the point
            // wins, and the loop variable is itself the result.
            for (button = _showLeft; button < _Items.Count; button++)
            {
                buttonRect = GetSignalRectangle(button);
                if (buttonRect.Contains(location))
                    return;
            }
            button = -1;
            buttonRect = new Rectangle();
        }
        #endregion

        #region Functions

        /// <summary>
        /// The button of the item, in the control's own coordinates.
        /// </summary>
        private Rectangle GetSignalRectangle(int itemIndex)
        {
            int x = 0;
            // Each earlier button adds its measured width plus a 2-pixel gap: with widths 40 and
            // 30, the third button starts at x = 40 + 2 + 30 + 2 = 74.
            for (int i = _showLeft; i < itemIndex; i++)
                x += MeasureButton(GetUpperText(_Items[i]), Font) + 2;
            return new Rectangle(x, 0, MeasureButton(GetUpperText(_Items[itemIndex]), Font), 22);
        }

        /// <summary>
        /// Adds the indicator to the list, or refreshes the one of its name.
        /// </summary>
        public void AddItem(ActionIndicatorsItem itemToRefresh)
        {
            // Names decide identity: an item with a name already listed updates the stored item
            // instead of adding a duplicate.
            if (_Items.Exists(i => i.Name == itemToRefresh.Name))
                RefreshByInventaryNameSafe(itemToRefresh);
            else
                _Items.Add(itemToRefresh);
            // After an update the passed instance is not in the list, so IndexOf gives -1 and
            // ScrollTo leaves the view as it is.
            Refresh(itemToRefresh);
        }
        private void Refresh(ActionIndicatorsItem itemToRefresh)
        {
            Init();
            ScrollTo(_Items.IndexOf(itemToRefresh));
        }
        private void ScrollTo(int itemIndex)
        {
            // Only moves the first shown button back to an earlier item; an index at or after it,
            // or -1, changes nothing.
            if (itemIndex >= 0 && itemIndex < _showLeft)
                _showLeft = itemIndex;
        }

        private void RefreshByInventaryNameSafe(ActionIndicatorsItem itemToUpdate)
        {
            var item = _Items.Find(i => i.Name == itemToUpdate.Name);
            // There is nothing to copy when the stored item is the passed instance itself.
            if (item == null || item == itemToUpdate)
                return;
            // Only the chart flag and the colour come from the newcomer; the stored item keeps its
            // own State.
            item.ExistsOnChart = itemToUpdate.ExistsOnChart;
            item.Color = itemToUpdate.Color;
        }

        private string GetUpperText(ActionIndicatorsItem item)
        {
            // A null name becomes empty, so measuring and drawing always get a string.
            return item.Name ?? string.Empty;
        }
        #endregion
    }
}
