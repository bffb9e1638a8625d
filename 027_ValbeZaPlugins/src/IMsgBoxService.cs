using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Shows modal and modeless message boxes with countdown, width and button-name options.
    /// </summary>
    public interface IMsgBoxService
    {
		/// <summary>
		/// A fixed width is given here instead of a parameter object; there is no countdown in this
		/// form.
		/// </summary>
		DialogResult ShowMessage(
			IWin32Window owner, 
			string text, 
			MessageBoxButtons buttons, 
			MessageBoxIcon icon, 
			int preferredWidth);

        /// <summary>
        /// Shows a new MessageBox
        /// </summary>
        /// <remarks>
        /// Use -1 if you want to disable the countdown.
        /// </remarks>
        DialogResult ShowMessage(
            string text,
            MessageBoxButtons buttons, 
            MessageBoxIcon icon,
            MessageBoxDefaultButton? defBtn = null,
            IMsgBoxParameter parameter = null,
            int timeToChoice = -1); 

        /// <summary>
        /// Shows a new MessageBox bound to an owner
        /// </summary>
        /// <remarks>
        /// Use -1 if you want to disable the countdown.
        /// </remarks>
        DialogResult ShowMessage(
            IWin32Window owner,
            string text,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton? defBtn = null,
            IMsgBoxParameter parameter = null,
            int timeToChoice = -1); 

        /// <summary>
        /// Shows a new modeless messagebox
        /// </summary>
        IMsgBoxDialog ShowMessageModeless(
            string text,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            Action<DialogResult> callback);

        /// <summary>
        /// Shows a new modeless messagebox
        /// </summary>
        IMsgBoxDialog ShowMessageModeless(
            string text,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            object state,
            Action<object, DialogResult> callback);

        /// <summary>
        /// Shows a new modeless messagebox bound to an owner
        /// </summary>
        IMsgBoxDialog ShowMessageModeless(
            IWin32Window owner, 
            string text,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            Action<DialogResult> callback);

        /// <summary>
        /// Shows a new modeless messagebox bound to an owner
        /// </summary>
        IMsgBoxDialog ShowMessageModeless(
            IWin32Window owner, 
            string text,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            object state,
            Action<object, DialogResult> callback);
		/// <summary>
		/// buttons is nullable, so the buttons can be left out.
		/// </summary>
		DialogResult ShowValbeZaMessage(IWin32Window parent, string message, MessageBoxButtons? buttons, IMsgBoxParameter settings);
    }
}
