/*
 * Shows messages as Nevron NTaskDialog windows, either modal or modeless, and remembers which
 * messages a user chose not to see again. The modal overloads all end in the full ShowMessage
 * overload. If the message's id is already recorded in MsgBoxServiceStore, that overload returns
 * the default button's result without showing anything; otherwise it builds the dialog through
 * CreateValbeZaMsgBox. The builder sets the title, text, icon, buttons in a fixed order and the
 * default button. After a modal dialog closes with its checkbox ticked, the id is appended to a
 * per-user text file. MsgBoxDialog wraps a modeless dialog so a caller can close it later from any
 * thread.
 */
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Docking;
using System.Runtime.CompilerServices;
using System.IO;
using System.Linq;

namespace ValbeZa.GuiManager
{
	/// <summary>
	/// Class for <see cref="IMsgBoxService"/>
	/// </summary>
	internal sealed class MsgBoxService : IMsgBoxService
	{
		#region Public Fields
		
		internal const string ResourceKey = "User Interface";

		#endregion

		#region Private Fields

		private readonly FrmMainHost _mainHost;
		private readonly ICore _core;
		/// <summary>
		/// Reads and writes the do-not-show ids, using the same core to find the user directory.
		/// </summary>
		private readonly MsgBoxServiceStore _store;

		#endregion

		#region Ctor

		public MsgBoxService(ICore core, FrmMainHost mainWnd)
		{
			_core = core;
			_mainHost = mainWnd;
			_store = new MsgBoxServiceStore(core);
		}

		#endregion
		#region IMsgBoxService Members

		public DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, int preferredWidth)
		{
			// The new parameter has no id, so do-not-show never applies here, and with no default
			// button given, Button1 is used.
			return ShowMessage(owner, text, buttons, icon, null, new MsgBoxParameter { PreferableWidth = preferredWidth });
		}

		public DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon, 
			MessageBoxDefaultButton? defBtn, IMsgBoxParameter parameter, int timeToChoice = -1)
		{
			// Owner is the main host only when it exists and is visible; otherwise null is passed
			// as the owner.
			return ShowMessage(_mainHost != null && _mainHost.Visible ? _mainHost : null, text, buttons, icon, defBtn, parameter, timeToChoice);
		}

		public DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon,
			MessageBoxDefaultButton? defBtn, IMsgBoxParameter parameter, int timeToChoice = -1)
		{
			// Falls back to Button1 when no default button is given; the same value picks the
			// result for skipped and timed-out messages.
			var defaultButton = defBtn ?? MessageBoxDefaultButton.Button1;
			// Skipping needs a non-empty id found in the store; e.g. a marked YesNo message with
			// Button2 returns DialogResult.No and no window appears.
			if (parameter != null && !string.IsNullOrEmpty(parameter.Id) && _store.IsMessageMarkedAsDoNotShow(parameter.Id))
				return GetDefaultResult(buttons, defaultButton);

			using (var dialog = CreateValbeZaMsgBox(text, buttons, icon, defBtn, parameter, false, timeToChoice > 0))
			{
				// With a time to choose (in seconds), the default answer is taken when it runs out.
				Timer timer = null;
				if (timeToChoice > 0)
				{
					var started = DateTime.Now;
					// A Windows Forms timer, so Tick runs on the UI thread. It polls every 200 ms
					// against wall-clock time; with timeToChoice 5, the dialog closes on the first
					// tick at or after 5 s, which can be up to about 200 ms late.
					timer = new Timer { Interval = 200 };
					timer.Tick += (sender, e) =>
					{
						if ((DateTime.Now - started).TotalSeconds < timeToChoice)
							return;
						timer.Stop();
						// Setting DialogResult on a modal form ends ShowDialog, which then returns
						// this default result.
						dialog.DialogResult = GetDefaultResult(buttons, defaultButton);
					};
					// Ticks start only once the dialog is shown, but elapsed time is measured from
					// when the dialog was created.
					dialog.Shown += (sender, e) => timer.Start();
				}

				var result = dialog.ShowDialog(owner);
				// By this point the dialog has closed, so the timer can be released.
				timer?.Dispose();
				// The id is recorded whenever the checkbox is ticked, whatever button was chosen.
				// The checkbox appears only for the DoNotShowAgain option, so in other cases
				// VerificationChecked is not expected to be set.
				if (parameter != null && !string.IsNullOrEmpty(parameter.Id) && dialog.VerificationChecked)
					_store.MarkDoNotShow(parameter.Id);
				return result;
			}
		}

		public IMsgBoxDialog ShowMessageModeless(string text, MessageBoxButtons buttons, MessageBoxIcon icon, Action<DialogResult> callback)
		{
			// Adapts the one-argument callback to the two-argument form with null state; a null
			// callback is tolerated by the null-conditional call.
			return ShowMessageModeless(null, text, buttons, icon, null, (state, result) => callback?.Invoke(result));
		}

		public IMsgBoxDialog ShowMessageModeless(string text, MessageBoxButtons buttons, MessageBoxIcon icon, object state, Action<object, DialogResult> callback)
		{
			return ShowMessageModeless(null, text, buttons, icon, state, callback);
		}

		public IMsgBoxDialog ShowMessageModeless(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, Action<DialogResult> callback)
		{
			return ShowMessageModeless(owner, text, buttons, icon, null, (state, result) => callback?.Invoke(result));
		}

		public IMsgBoxDialog ShowMessageModeless(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon, object state, Action<object, DialogResult> callback)
		{
			// Modeless dialogs get no parameter, so they have no checkbox, custom captions or
			// width, and their default button is Button1.
			var dialog = CreateValbeZaMsgBox(text, buttons, icon, null, null, true);
			// A button sets the result and hides the form; the callback then runs once, on closing.
			dialog.VisibleChanged += (sender, e) =>
			{
				if (!dialog.Visible && dialog.DialogResult != DialogResult.None)
					dialog.Close();
			};
			// Runs the callback with the caller's state and the final result, then disposes the
			// form; MsgBoxDialog.Close checks IsDisposed because of this.
			dialog.FormClosed += (sender, e) =>
			{
				callback?.Invoke(state, dialog.DialogResult);
				dialog.Dispose();
			};
			// An explicit owner wins; otherwise the visible main host is used, or no owner at all.
			dialog.Show(owner ?? (_mainHost != null && _mainHost.Visible ? _mainHost : null));
			// Returns at once while the dialog stays open; the result arrives only through the
			// callback.
			return new MsgBoxDialog(dialog);
		}

		public DialogResult ShowValbeZaMessage(IWin32Window parent, string message,
			MessageBoxButtons? buttons, IMsgBoxParameter settings)
		{
			// Null buttons become a single OK button, no icon is shown and the default button
			// falls back to Button1.
			return ShowMessage(parent, message, buttons ?? MessageBoxButtons.OK, MessageBoxIcon.None, null, settings);
		}

		#endregion
		#region Helper Methods

		private NTaskDialog CreateValbeZaMsgBox(string text,
			MessageBoxButtons buttons,
			MessageBoxIcon icon,
			MessageBoxDefaultButton? defBtn,
			IMsgBoxParameter parameter = null,
			bool modeless = false,
			bool showProgress = false)
		{
			var dialog = new NTaskDialog
			{
				Text = _core != null ? _core.Description : string.Empty,
				Content = PrepareText(text),
				MainIcon = GetIconImage(icon)
			};
			// The lifted comparison is false for null, so a null, zero or negative width leaves
			// ContentWidth unchanged.
			if (parameter != null && parameter.PreferableWidth > 0)
				dialog.ContentWidth = parameter.PreferableWidth.Value;
			// The checkbox appears only for modal dialogs with the DoNotShowAgain option and a
			// non-empty id, the same case in which ShowMessage reads and writes the store.
			if (!modeless && parameter != null && parameter.Options == ValbeZa.Plugins.MessageBoxOptions.DoNotShowAgain && !string.IsNullOrEmpty(parameter.Id))
				dialog.VerificationText = "Don't show this message again";

			ConfigureButtons(dialog, ToTaskDialogButtons(buttons), parameter);
			// The index is clamped to the button count; e.g. OK with Button3 gives min(2, 0) = 0.
			// The length check guards the array access.
			var index = GetDefaultButtonIndex(buttons, defBtn ?? MessageBoxDefaultButton.Button1);
			if (index < dialog.Buttons.Length)
				dialog.DefaultButton = dialog.Buttons[index];
			return dialog;
		}

		public string ConvertHyperlinksToXml(string text)
		{
			if (string.IsNullOrEmpty(text))
				return text;

			return System.Text.RegularExpressions.Regex.Replace(text, @"(https?|ftp)://[^\s<>""]+", match =>
				IsValidUri(match.Value) ? "<a href=\"" + match.Value + "\">" + match.Value + "</a>" : match.Value);
		}

		private bool IsValidUri(string uri)
		{
			Uri result;
			return Uri.TryCreate(uri, UriKind.Absolute, out result);
		}

		private int GetNumber(string value)
		{
			int number;
			// Non-numeric or overflowing input gives 0, which cannot be told apart from a parsed
			// "0".
			return int.TryParse(value, out number) ? number : 0;
		}

		private string PrepareText(string text)
		{
			// Null becomes empty. CRLF is first folded to LF, and then every LF becomes
			// Environment.NewLine, so "a\r\nb\nc" ends as "a\r\nb\r\nc" on Windows without doubled
			// breaks.
			return (text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
		}

		private static void ApplyTheme(INThemableElement element)
		{
		}

		private static TaskDialogButtons ToTaskDialogButtons(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					return TaskDialogButtons.OK | TaskDialogButtons.Cancel;
				case MessageBoxButtons.AbortRetryIgnore:
					return TaskDialogButtons.Abort | TaskDialogButtons.Retry | TaskDialogButtons.Ignore;
				case MessageBoxButtons.YesNoCancel:
					return TaskDialogButtons.Yes | TaskDialogButtons.No | TaskDialogButtons.Cancel;
				case MessageBoxButtons.YesNo:
					return TaskDialogButtons.Yes | TaskDialogButtons.No;
				case MessageBoxButtons.RetryCancel:
					return TaskDialogButtons.Retry | TaskDialogButtons.Cancel;
				default:
					// MessageBoxButtons.OK and any value not listed map to a single OK button.
					return TaskDialogButtons.OK;
			}
		}

		private static int GetDefaultButtonIndex(MessageBoxButtons buttons, MessageBoxDefaultButton defBtn)
		{
			// Button2 maps to index 1, Button3 to 2, and anything else to 0. Count is 1 for OK, 3
			// for the three-button sets and 2 otherwise; e.g. YesNo with Button3 gives min(2, 1) =
			// 1, which is No.
			var index = defBtn == MessageBoxDefaultButton.Button3 ? 2 : defBtn == MessageBoxDefaultButton.Button2 ? 1 : 0;
			var count = buttons == MessageBoxButtons.OK ? 1 : buttons == MessageBoxButtons.AbortRetryIgnore || buttons == MessageBoxButtons.YesNoCancel ? 3 : 2;
			return Math.Min(index, count - 1);
		}

		private static DialogResult GetDefaultResult(MessageBoxButtons buttons, MessageBoxDefaultButton defBtn)
		{
			// Works because ConfigureButtons adds buttons in the same OrderOf order; e.g.
			// YesNoCancel with Button2 picks [Yes, No, Cancel][1], which is No.
			var order = OrderOf(ToTaskDialogButtons(buttons));
			return order[GetDefaultButtonIndex(buttons, defBtn)].Value;
		}

		/// <summary>
		/// The buttons in the order they are shown, with their answers.
		/// </summary>
		private static System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>> OrderOf(TaskDialogButtons buttons)
		{
			// Array order fixes the order in which buttons are shown; Close answers as Cancel.
			var all = new[]
			{
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.OK, DialogResult.OK),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Yes, DialogResult.Yes),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.No, DialogResult.No),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Abort, DialogResult.Abort),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Retry, DialogResult.Retry),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Ignore, DialogResult.Ignore),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Cancel, DialogResult.Cancel),
				new System.Collections.Generic.KeyValuePair<TaskDialogButtons, DialogResult>(TaskDialogButtons.Close, DialogResult.Cancel)
			};
			// Filtering keeps the array order, not the order of the flags; e.g. Retry|Cancel gives
			// [Retry, Cancel].
			return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(all, pair => (buttons & pair.Key) != 0));
		}

		private static void ConfigureButtons(NTaskDialog dialog, TaskDialogButtons buttons, IMsgBoxParameter parameter)
		{
			foreach (var pair in OrderOf(buttons))
			{
				// Custom names are keyed by the standard button's name ("OK", "Yes", ...).
				string name;
				// With no parameter, no map or no entry for the key, the enum name itself is used;
				// e.g. {"Yes": "Save"} for YesNo gives buttons "Save" and "No".
				if (parameter == null || parameter.CustomButtonNames == null || !parameter.CustomButtonNames.TryGetValue(pair.Key.ToString(), out name))
					name = pair.Key.ToString();
				dialog.AddButton(name, pair.Value);
			}
		}

		private static string BuildMessageText(string message, IMsgBoxParameter parameter, TaskDialogButtons buttons)
		{
			return message;
		}

		private static Image GetIconImage(MessageBoxIcon icon)
		{
			// Enum aliases share these values, so Hand and Stop show the Error icon, Asterisk
			// shows Information and Exclamation shows Warning. None gives null, so no main icon is
			// shown.
			switch (icon)
			{
				case MessageBoxIcon.Error:
					return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Question:
					return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Warning:
					return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Information:
					return SystemIcons.Information.ToBitmap();
				default:
					return null;
			}
		}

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
    /// Handle returned by ShowMessageModeless that lets a caller close the modeless dialog later.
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
            _dlg = dialog;
        }

        #endregion

        #region IMsgBoxDialog Members

        /// <summary>
        /// Closes this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // On a non-UI thread, Close posts itself to the dialog's thread and returns without
            // waiting. On the UI thread it closes only a form that the FormClosed handler has not
            // already disposed.
            if (_dlg.InvokeRequired)
                _dlg.BeginInvoke(new Action(Close));
            else if (!_dlg.IsDisposed)
                _dlg.Close();
        }

        #endregion
    }

    #endregion
    #region MsgBoxServiceStore

    /// <summary>
    /// Keeps the do-not-show ids in a plain text file with one id per line.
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
            _core = core;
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
            // A missing file means nothing is marked. The whole file is read on each call, and a
            // match needs an entire line equal to the id, compared case-sensitively.
            return File.Exists(StorePath) && File.ReadAllLines(StorePath).Contains(messageId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MarkDoNotShow(string messageId)
        {
            // Skipping known ids keeps each id on at most one line.
            if (IsMessageMarkedAsDoNotShow(messageId))
                return;
            // Creates the user directory if it is absent; AppendAllLines then creates the file on
            // first use.
            Directory.CreateDirectory(Path.GetDirectoryName(StorePath));
            File.AppendAllLines(StorePath, new[] { messageId });
        }

        /// <summary>
        /// One message identifier a line, in the user directory.
        /// </summary>
        private string StorePath
        {
            // Recomputed on each access from the core's current user directory.
            get { return Path.Combine(_core.GetUserDirectory(), "MsgBoxDoNotShow.txt"); }
        }

        #endregion
    }

    #endregion
}
