/*
 * Draws a "Lists:" title followed by one button per instrument list, and raises ItemSelected when
 * a button is left-clicked. Button rectangles are computed in the control's own coordinates from
 * the title width plus the measured widths of the earlier buttons. Those rectangles drive drawing,
 * hit testing and the overall size set in Init. Mouse moves record the hovered index that drawing
 * turns into the hover look. A list's button shows in LightSteelBlue when its IsContains flag is
 * set.
 */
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
    class ActionInstListBox : ButtonItemBase
    {
        #region Members
        private static readonly Font Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
        /// <summary>
        /// Reset to "Lists:" by every Init call, so a value set from outside lasts only until the
        /// items are next replaced.
        /// </summary>
        public string PrimaryText;
        public string SecondaryText;
        private readonly List<ActionInstListItem> _Items;
        /// <summary>
        /// Index of the first button laid out, drawn and hit-tested.
        /// </summary>
        private int _showLeft = 0;
        #endregion

        #region Events
        public event EventHandler<ActionInstListItemEventArgs> ItemSelected;
        #endregion

        #region Properties
        [Browsable(false)]
        public List<ActionInstListItem> Items
        {
            get { return _Items; }
            set
            {
                // The contents are replaced in place; null leaves the list empty, and Init then
                // recomputes the size.
                _Items.Clear();
                if (value != null)
                    _Items.AddRange(value);
                Init();
            }
        }

        public ActionInstListBox(ActionBarControls.ActionBarControl owner)
            : base(owner)
        {
            _Items = new List<ActionInstListItem>();
            Init();
        }

        /// <summary>
        /// -1 when the pointer is over no button.
        /// </summary>
        private int _hotIndex = -1;

        #endregion

        #region Overridden Base Members

        public override void OnMouseDown(Point ptLoc, MouseButtons buttons)
        {
            // Right clicks and other buttons are ignored.
            if (buttons == MouseButtons.Left)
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

        private void DrawButton(Graphics graphics, int itemIndex, Rectangle buttonRect)
        {
            var item = _Items[itemIndex];
            // Converts from the control's own coordinates before painting; the hover test uses the
            // index, so the shift does not affect it.
            buttonRect.Offset(Bounds.Location);
            DrawButton(graphics, buttonRect, GetUpperText(item), Font, item.IsContains ? Color.LightSteelBlue : SystemColors.Control, GetInteractiveState(itemIndex, buttonRect, Point.Empty) == InteractiveState.Hover, true);
        }

        /// <summary>
        /// The title, then one button for each instrument list.
        /// </summary>
        public override void DrawItem(Graphics graphics, Rectangle rcPaint)
        {
            // With no items nothing is drawn, not even the title, which matches the empty size
            // Init sets.
            if (_Items.Count == 0)
                return;
            // The title box is exactly as wide as the measured text and 22 high, the same height
            // as the buttons.
            TextRenderer.DrawText(graphics, PrimaryText, Font, new Rectangle(Bounds.X, Bounds.Y, TextRenderer.MeasureText(PrimaryText, Font).Width, 22), SystemColors.ControlText, TextFormatFlags.VerticalCenter);
            for (int i = _showLeft; i < _Items.Count; i++)
                DrawButton(graphics, i, GetSignalRectangle(i));
        }

        private void Init()
        {
            PrimaryText = "Lists:";
            SecondaryText = null;
            // Must follow the reset of PrimaryText, because the first button's x depends on the
            // title width.
            itemSize = _Items.Count == 0 ? Size.Empty : new Size(GetSignalRectangle(_Items.Count - 1).Right + 2, 22);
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
            // Clicks on the title or past the last button raise nothing.
            if (button >= 0)
                ItemSelected?.Invoke(this, new ActionInstListItemEventArgs(_Items[button]));
        }

        /// <summary>
        /// Returns the button index at the specified position (-1 off the buttons).
        /// It also returns the button rectangle in the last parameter.
        /// </summary>
        private void GetButtonAtLocation(Point location, out int button, out Rectangle buttonRect)
        {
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
        /// The button of the item, in the control's own coordinates: after the title and the buttons before it.
        /// </summary>
        private Rectangle GetSignalRectangle(int itemIndex)
        {
            // Buttons start after the title and a 2-pixel gap: a title 30 wide puts the first
            // button at x = 32, and a first button 40 wide puts the second at 32 + 40 + 2 = 74.
            int x = TextRenderer.MeasureText(PrimaryText ?? string.Empty, Font).Width + 2;
            for (int i = _showLeft; i < itemIndex; i++)
                x += MeasureButton(GetUpperText(_Items[i]), Font) + 2;
            return new Rectangle(x, 0, MeasureButton(GetUpperText(_Items[itemIndex]), Font), 22);
        }

        private void Refresh(ActionInstListItem itemToRefresh)
        {
            Init();
            owner.Invalidate();
        }

        private string GetUpperText(ActionInstListItem item)
        {
            // Falls back to the instrument list's own name, and to an empty string when there is
            // no list.
            return item.Name ?? (item.InstrumentList == null ? string.Empty : item.InstrumentList.Name);
        }
        #endregion
    }
}
