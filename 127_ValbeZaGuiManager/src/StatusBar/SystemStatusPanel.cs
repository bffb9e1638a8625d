using System;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Panel that is displayed in the valbeza main status bar.
    /// </summary>
    internal sealed partial class SystemStatusPanel : NStatusBarPanel
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public SystemStatusPanel()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Passes straight through to the inner control; visibility is managed by the status bar,
        /// which shows the panel after each add.
        /// </summary>
        public void AddError(string errorId, string errorText, TimeSpan expiryIn)
        {
            _control.AddError(errorId, errorText, expiryIn);
        }

        public int ErrorCount
        {
            get { return _control.ErrorCount; }
        }

        public void RemoveError(string errorId)
        {
            // Removing does not hide the panel here; the status bar hides it when ErrorCount
            // reaches zero.
            _control.RemoveError(errorId);
        }
    }
}
