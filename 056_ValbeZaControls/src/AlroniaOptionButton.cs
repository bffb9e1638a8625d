using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public delegate void NOptionButtonEventHandler(object sender, NListBoxItemEventArgs e);

    /// <summary>
    /// Font Awesome glyphs that buttons show.
    /// </summary>
    public static class Fonts
    {
        public const string FASpeakerSolid = "\uf028";
        public const string FASpeakerMuteSolid = "\uf6a9";
    }

    #region AlroniaOptionButton

    /// <summary>
    /// Option button whose drop-down can open on a plain click and which exposes its own
    /// ButtonClick event.
    /// </summary>
    public class AlroniaOptionButton : NOptionButton
    {
        #region events

        /// <summary>
        /// Raised when a click toggles the button (not when it opens the drop-down).
        /// </summary>
        public event EventHandler ButtonClick
        {
            add { _buttonClick += value; }
            remove { _buttonClick -= value; }
        }

        /// <summary>
        /// Raised when the button is checked or unchecked.
        /// </summary>
        public event NOptionButtonEventHandler ButtonCheckedStateChanged;

        /// <summary>
        /// The Font Awesome glyph the button shows as its text.
        /// </summary>
        public string FontAwesomeUI
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool DropDownOnClick
        {
            get { return _dropDownOnClick; }
            set { _dropDownOnClick = value; }
        }

        #endregion

        #region fields

        /// <summary>
        /// Backing storage of the accessors above.
        /// </summary>
        private EventHandler _buttonClick;
        private bool _dropDownOnClick;

        #endregion

        #region methods

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            ButtonCheckedStateChanged?.Invoke(this, new NListBoxItemEventArgs(null));
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        protected override void DropDown()
        {
            base.DropDown();
        }

        /// <summary>
        /// A click opens the drop-down when DropDownOnClick is set; else it toggles the button and raises ButtonClick.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (DropDownOnClick)
            {
                DropDown();
                return;
            }

            base.OnClick(e);
            _buttonClick?.Invoke(this, e);
        }

        private void ContextMenu_Opening(object sender, EventArgs cancelEventArgs)
        {
        }

        private void ContextMenu_Closing(EventArgs cancelEventArgs)
        {
        }

        #endregion
    }

    #endregion
}
