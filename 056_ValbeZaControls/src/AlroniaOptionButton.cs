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
        /// Empty accessors: handlers added here are not stored, so they are never called.
        /// </summary>
        public event EventHandler ButtonClick
        {
            add { }
            remove { }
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
            // The getter always returns true, whatever was set.
            get { return true; }
            set { }
        }

        #endregion

        #region fields

        /// <summary>
        /// Backing storage that the accessors above do not use.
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
        }

        protected override void DropDown()
        {
        }

        protected override void OnClick(EventArgs e)
        {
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
