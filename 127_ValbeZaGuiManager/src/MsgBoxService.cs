using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Docking;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Class for <see cref="IMsgBoxService"/>
	/// </summary>
	internal sealed class MsgBoxService : IMsgBoxService
	{
		#region Public Fields
		
		/// <summary>
		/// Key under which this service's user-interface resources are grouped.
		/// </summary>
		internal const string ResourceKey = "User Interface";

		#endregion

		#region Private Fields

		private readonly FrmMainHost _mainHost;
		private readonly ICore _core;
		/// <summary>
		/// Persists which message identifiers the user chose not to see again.
		/// </summary>
		private readonly MsgBoxServiceStore _store;

		#endregion

		#region Ctor

		public MsgBoxService(ICore core, FrmMainHost mainWnd)
		{
		}

		#endregion
		#region IMsgBoxService Members

		public DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, int preferredWidth)
		{
			return default(DialogResult);
		}

		/// <summary>
		/// A timeToChoice of -1, the default, is the value callers pass when they give no time
		/// limit for the choice.
		/// </summary>
		public DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, 
			MessageBoxDefaultButton? defBtn, IMsgBoxParameter parameter, int timeToChoice = -1)
		{
			return default(DialogResult);
		}

		/// <summary>
		/// Same as the overload without an owner, with the dialog parented to the given window.
		/// </summary>
		public DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton? defBtn, IMsgBoxParameter parameter, int timeToChoice = -1)
		{
			return default(DialogResult);
		}

		/// <summary>
		/// Modeless variants return a dialog handle at once and report the chosen button through
		/// the callback instead of a return value.
		/// </summary>
		public IMsgBoxDialog ShowMessageModeless(string text, MessageBoxButtons buttons, MessageBoxIcon icon, Action<DialogResult> callback)
		{
			return null;
		}

		/// <summary>
		/// The state object is handed back unchanged as the first callback argument, so one handler
		/// can serve several dialogs.
		/// </summary>
		public IMsgBoxDialog ShowMessageModeless(string text, MessageBoxButtons buttons, MessageBoxIcon icon, object state, Action<object, DialogResult> callback)
		{
			return null;
		}

		public IMsgBoxDialog ShowMessageModeless(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, Action<DialogResult> callback)
		{
			return null;
		}

		public IMsgBoxDialog ShowMessageModeless(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, object state, Action<object, DialogResult> callback)
		{
			return null;
		}

		/// <summary>
		/// Buttons is nullable, so a caller may leave the button set unspecified.
		/// </summary>
		public DialogResult ShowValbeZaMessage(IWin32Window parent, string message,
			MessageBoxButtons? buttons, IMsgBoxParameter settings)
		{
			return default(DialogResult);
		}

		#endregion
		#region Helper Methods

		/// <summary>
		/// Shared builder for the task dialog; modeless and showProgress both default to false,
		/// giving a plain modal box.
		/// </summary>
		private NTaskDialog CreateValbeZaMsgBox(string text,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton? defBtn,
			IMsgBoxParameter parameter = null,
			bool modeless = false,
			bool showProgress = false)
		{
			return null;
		}

		/// <summary>
		/// Public although the other helpers are private; returns the default string, null.
		/// </summary>
		public string ConvertHyperlinksToXml(string text)
		{
			return default(string);
		}

		/// <summary>
		/// Always returns true, so no text is rejected as a link target.
		/// </summary>
		private bool IsValidUri(string uri)
		{
			return true;
		}

		private int GetNumber(string value)
		{
			return default(int);
		}

		private string PrepareText(string text)
		{
			return default(string);
		}

		private static void ApplyTheme(INThemableElement element)
		{
		}

		private static TaskDialogButtons ToTaskDialogButtons(MessageBoxButtons buttons)
		{
			return default(TaskDialogButtons);
		}

		/// <summary>
		/// Returns the default int, zero, whatever button set and default button are passed.
		/// </summary>
		private static int GetDefaultButtonIndex(MessageBoxButtons buttons, MessageBoxDefaultButton defBtn)
		{
			return default(int);
		}

		private static DialogResult GetDefaultResult(MessageBoxButtons buttons, MessageBoxDefaultButton defBtn)
		{
			return default(DialogResult);
		}

		private static void ConfigureButtons(NTaskDialog dialog, TaskDialogButtons buttons, IMsgBoxParameter parameter)
		{
		}

		private static string BuildMessageText(string message, IMsgBoxParameter parameter, TaskDialogButtons buttons)
		{
			return default(string);
		}

		private static Image GetIconImage(MessageBoxIcon icon)
		{
			return default(Image);
		}

		/// <summary>
		/// Progress is passed by ref so the caller sees the value as it changes between min and
		/// max.
		/// </summary>
		private void UpdateProgress(NProgressBarElement element, int min, int max, ref double progress)
		{
		}

		private void OnHyperLinkClicked(object sender, NHyperLinkEventArgs e)
		{
		}
		#endregion
    }

    #region MsgBoxDialog

    /// <summary>
    /// Wraps one NTaskDialog so a modeless message can be closed through IMsgBoxDialog.
    /// </summary>
    internal sealed class MsgBoxDialog : IMsgBoxDialog
    {
        #region Private Fields

        private readonly NTaskDialog _dlg;

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MsgBoxDialog"/> class.
        /// </summary>
        /// <param name="dialog">The NTaskDialog.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MsgBoxDialog(NTaskDialog dialog)
        {
        }

        #endregion

        #region IMsgBoxDialog Members

        /// <summary>
        /// Closes this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
        }

        #endregion
    }

    #endregion
    #region MsgBoxServiceStore

    /// <summary>
    /// Keeps "don't show again" choices, keyed by message identifier.
    /// </summary>
    internal class MsgBoxServiceStore
    {
        #region Private Fields

        private readonly ICore _core;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MsgBoxServiceStore"/> class.
        /// </summary>
        /// <param name="core">The core.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MsgBoxServiceStore(ICore core)
        {
        }
        #endregion

        #region Public Methods

       /// <summary>
       /// Determines whether [is message marked as do not show] [the specified message identifier].
       /// </summary>
       /// <param name="messageId">The message identifier.</param>
       /// <returns><c>true</c> if [is message marked as do not show] [the specified message identifier]; otherwise, <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsMessageMarkedAsDoNotShow(string messageId)
        {
            // Always true, so every message identifier is treated as suppressed.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkDoNotShow(string messageId)
        {
        }

        #endregion
    }

    #endregion
}
