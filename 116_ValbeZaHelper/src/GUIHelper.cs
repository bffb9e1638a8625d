/*
 * Static helpers for the trading program's WinForms screens: they turn prices, P&L and percentages
 * into grid cell values, show exception, warning and confirmation messages, save and restore
 * DataGridView column layouts, rebuild command menus and wrap control updates. Exceptions follow
 * one path. The Exception overloads drop cancellations, GetExceptionText builds the message chain
 * and adds stack traces only where hasUserMessage finds no user-facing message, and the string
 * overload shows the result through showMessage. showMessage uses the core's message box service
 * when there is one and a plain MessageBox otherwise. The static exceptionDialogOpen flag allows
 * one exception dialog at a time, and any that arrive meanwhile are discarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using ValbeZa.CommonResources;
using ValbeZa.Plugins;
using ValbeZa.Helper.Gui;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using ValbeZa.Plugins.TypeConverters;
using System.Threading.Tasks;

namespace ValbeZa.Helper
{
    public static partial class GUIHelper
    {
        public const int DefaultChartBarsCount = 500;
        public const string DefaultTemplateName = "(default)";
        public const string NoneName = "(none)";
        public const string DefaultName = "Default";

        /// <summary>
        /// FillMenuItems keeps only the first this many items of a list; the rest are dropped with
        /// no overflow entry, so a longer list is cut without notice.
        /// </summary>
        public const int MaxMenuItems4List = 150;

        private static readonly Bitmap defaultLoadingControlImage = ImageResources.Img_General_loading;

        private static readonly Dictionary<Type, DateTime> lastNewHintShown = new Dictionary<Type, DateTime>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static ICore createCore()
        {
            return null;
        }

        public static Uri WebSiteUrl { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillComboBoxTemplates(NComboBox comboBox, IEnumerable<string> templates, string categoryDefaultTemplateName, string defaultTemplate)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SelectSound(string sound, ICore core, IWin32Window parent)
        {
            return null;

            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckStrategyPlacing(ICore core, IInstrument instrument)
        {


	    }

        /// <summary>
        /// Ranks that decide the order currencies are listed in. A lower number comes first, so
        /// Unknown (1) leads. BTC gets int.MaxValue so it sorts after every other
        /// ranked currency, even if more entries are added later with higher ranks. A currency not
        /// in this list has no rank here. Because this is a list of pairs and not a dictionary,
        /// lookups scan it in order and a duplicated currency would not be rejected.
        /// </summary>
        private static readonly List<KeyValuePair<Currencies, int>> CurrenciesOrder = new List<KeyValuePair<Currencies, int>>
	            {
	                new KeyValuePair<Currencies, int>(Currencies.Unknown, 1),
	                new KeyValuePair<Currencies, int>(Currencies.CAD, 3),
	                new KeyValuePair<Currencies, int>(Currencies.HKD, 4),
	                new KeyValuePair<Currencies, int>(Currencies.EUR, 5),
	                new KeyValuePair<Currencies, int>(Currencies.USD, 6),
	                new KeyValuePair<Currencies, int>(Currencies.CHF, 7),
	                new KeyValuePair<Currencies, int>(Currencies.SGD, 8),
	                new KeyValuePair<Currencies, int>(Currencies.BTC, int.MaxValue)
	            };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Price2String(double price)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Quantity2String(int quantity, bool useDigitGrouping = false)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int QuantityFromString(string quantity)
        {
            return 0;
        }

        /// <summary>
        /// Example: under an en-US culture 1234567 becomes "1,234,567"; other cultures use their
        /// own group separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetQuantityFormatString()
        {
            // Whole numbers with the culture's digit grouping.
            return "N0";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Price2String(double price, Instrument instrument, bool usePriceFormat = false)
        {
            return null;

        }

        /// <summary>
        /// The zero test is exact, so a tiny value such as 1e-12 is still returned and shown, boxed
        /// as a double so the column's own number format applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Price2Object(double price, Instrument instrument)
        {
            // No price (0) leaves the cell empty; a price stays as it is.
            return price == 0 ? null : (object)price;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ConvertRoundedPrice2Object(double price, IInstrument instrument)
        {
            // No price (0) leaves the cell empty; a price is rounded to the instrument's tick.
            return price == 0 ? null : (object)price.RoundPrice(instrument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object RoundedPrice2Object(double price, Instrument instrument, bool tryUseMappedTickSize = true)
        {
            // No price (0) leaves the cell empty; a price is rounded to the instrument's (mapped) tick.
            if (price == 0)
                return null;
            // The mapped tick needs both the flag and an instrument; otherwise RoundPrice receives
            // the same instrument argument, null included, and does the rounding itself.
            return tryUseMappedTickSize && instrument != null ? instrument.Round2MappedTickSize(price) : price.RoundPrice(instrument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundPL(double pl, IInstrument instrument)
        {
            // Math.Round with two digits rounds midpoints to even by default: 0.125 gives 0.12 and
            // 0.375 gives 0.38.
            return Math.Round(pl, 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PL2String(double pl, IInstrument instrument)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PL2String(double pl, IInstrument instrument, bool showZero)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object PL2Object(this double pl, IInstrument instrument, bool allowZero)
        {
            // The zero test runs before rounding, so with allowZero false a pl of 0.004 is not
            // hidden: RoundPL turns it into 0 and a 0 is shown. With allowZero true an exact 0 is
            // boxed as 0.0 instead of leaving the cell empty.
            return pl == 0 && !allowZero ? null : (object)RoundPL(pl, instrument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PLPercent2String(double percentPl)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object PLPercent2Object(double percentPl, bool allowZero)
        {
            // Three decimals, midpoints to even; as in PL2Object the zero test comes first, so
            // 0.0004 shows as 0 even when allowZero is false.
            return percentPl == 0 && !allowZero ? null : (object)Math.Round(percentPl, 3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Account2String(this IAccount account, bool bFullName = false)
        {
            // The full name adds the connection the account trades through, when it is named otherwise.
            if (account == null)
                return null;
            // The null-conditional access yields null when the account has no connection, which
            // the next line treats like an empty name, leaving only the account name.
            var connection = account.AccountConnection?.ConnectionName;
            // Example: name A1 with connection Live and bFullName true gives "A1 (Live)"; a
            // connection also named A1, or bFullName false, gives just "A1".
            return bFullName && !string.IsNullOrEmpty(connection) && connection != account.Name ? account.Name + " (" + connection + ")" : account.Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CertainlyCloseControl(IControl control)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClosingControl(IControl control, ref bool cancel)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClosingControls(IEnumerable<IControl> controls, ref bool cancel)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClosedControl(IControl control)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClosedControls(IEnumerable<IControl> controls)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDateTimePickerFormat(DateTimePicker dateTimePicker)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTradeRtf(byte[] comment)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] GetTradeRtfBinary(string comment)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog(Exception ex)
        {
            // A null parent reaches showMessage, which then uses the owner-less form of the
            // message box.
            ShowExceptionDialog(null, ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog(Control parent, Exception ex, int? preferredWidth = null)
        {
            // A cancelled operation is no error to show.
            if (isSkippedException(ex))
                return;
            // preferredWidth is passed on untouched; the string overload turns it into message box
            // settings only when it is positive.
            ShowExceptionDialog(parent, GetExceptionText(ex), preferredWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog(Control parent, Exception ex, string traceSourceMethod)
        {
            // Logged under the method that caught it, then shown.
            CoreInstanse.Current?.Log?.InfoException(nameof(GUIHelper), ex, traceSourceMethod);
            // Logging runs before the cancellation filter of the called overload, so a cancelled
            // operation is still logged although no dialog appears; without a current core or log
            // nothing is logged and the dialog is still shown.
            ShowExceptionDialog(parent, ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool isSkippedException(Exception ex)
        {
            // Cancellations (the tasks' own, the tokens' stop and a thread being stopped), also when
            // gathered in an aggregate.
            var aggregate = ex as AggregateException;
            // Count > 0 matters because All is true for an empty sequence, so an empty aggregate
            // would otherwise be skipped. Example: an aggregate holding a cancellation and an
            // IOException is shown, since not every inner one is skipped; nested aggregates are
            // checked by recursion.
            if (aggregate != null)
                return aggregate.InnerExceptions.Count > 0 && aggregate.InnerExceptions.All(isSkippedException);
            // TaskCanceledException derives from OperationCanceledException, so cancelled tasks
            // are covered by the first test; each is-test also matches subclasses.
            return ex is OperationCanceledException || ex is ValbeZa.Plugins.Tasks.StopException || ex is System.Threading.ThreadAbortException;
        }

        /// <summary>
        /// Contains is an ordinal, case-sensitive test. Example: outer "Save failed: disk full"
        /// with inner "disk full" is not relevant, while an inner "Disk full" is. An inner
        /// exception with a null or empty message is never relevant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool isInnerExceptionRelevant(Exception ex)
        {
            // The inner exception adds to the message unless the outer one already tells it.
            return ex.InnerException != null && !string.IsNullOrEmpty(ex.InnerException.Message) &&
                   (ex.Message == null || !ex.Message.Contains(ex.InnerException.Message));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog(
            Control parent, string message, 
            Exception ex)
        {
            if (isSkippedException(ex))
                return;
            // The caller's message leads, a blank line above the exception text; a cancellation
            // still shows nothing, the caller's message included.
            ShowExceptionDialog(parent, message + Environment.NewLine + Environment.NewLine + GetExceptionText(ex));
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the recursion follows an inner exception only when
        /// it adds to the message. Example: an InvalidOperationException wrapping a
        /// TimeoutException with a different message counts as user-facing, and no stack trace is
        /// added; if the timeout's message were already inside the outer one, it would not be
        /// looked at.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool hasUserMessage(Exception ex)
        {
            // Its message (or that of a relevant inner exception) is meant for the user, so no stack trace is needed.
            return isKnownException(ex) || isInnerExceptionRelevant(ex) && hasUserMessage(ex.InnerException);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExceptionMessage(Exception e)
        {
            // Only the message chain, never a stack trace, whatever the exception type.
            return getMessageChain(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExceptionText(Exception e)
        {
            // The message chain, and the stack trace where the message alone is not meant for the user.
            var stackTrace = hasUserMessage(e) ? null : getStackTraceText(e);
            // An empty trace also drops the blank lines: an exception created but never thrown has
            // no StackTrace on any link, so only its message chain comes back.
            return string.IsNullOrEmpty(stackTrace) ? getMessageChain(e) : getMessageChain(e) + Environment.NewLine + Environment.NewLine + stackTrace;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getMessageChain(Exception ex)
        {
            // One line a message, outer first, inner ones where they add to it.
            var text = ex.Message;
            // Every link is visited, even past one that adds nothing, and a message already
            // anywhere in the text is not repeated. Example: "Save failed" wrapping "Access
            // denied" wrapping "Save failed" gives two lines; the third is relevant to its own
            // outer one but already in the text.
            for (var e = ex; e.InnerException != null; e = e.InnerException)
                if (isInnerExceptionRelevant(e) && !text.Contains(e.InnerException.Message))
                    text += Environment.NewLine + e.InnerException.Message;
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getStackTraceText(Exception ex)
        {
            // Collects every link that has a stack trace, outermost first, each under its full
            // type name; TrimEnd removes the final newline, and an empty result makes
            // GetExceptionText leave the trace out.
            var text = string.Empty;
            for (var e = ex; e != null; e = e.InnerException)
                if (!string.IsNullOrEmpty(e.StackTrace))
                    text += e.GetType().FullName + ":" + Environment.NewLine + e.StackTrace + Environment.NewLine;
            return text.TrimEnd();
        }

        /// <summary>
        /// The is-tests also match subclasses, so any type derived from these counts as known and
        /// its message is shown without a stack trace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool isKnownException(Exception ex)
        {
            // The program's own errors and those of the network say all in their message.
            return ex is ApplicationException || ex is ValbeZa.Plugins.Exceptions.ValbeZaException || ex is ValbeZa.Plugins.Exceptions.UserInputException ||
                   ex is System.Net.WebException || ex is System.Net.Sockets.SocketException || ex is TimeoutException;
        }

        private static bool canShowExceptionDialog
        {
            // The != true test lets the dialog through when there is no core, no arguments or
            // NoErrors is null; only an explicit true suppresses it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            // One at a time, and none when the program runs with errors ignored (-s).
            get { return !isExceptionDialogOpen && CoreInstanse.Current?.CommandLineArgs?.NoErrors != true; }
        }

        /// <summary>
        /// Raised only while ShowExceptionDialog(Control, string, int?) has its dialog open; an
        /// exception dialog requested meanwhile, for example by a handler running in the modal
        /// dialog's message loop, is dropped, not queued or nested.
        /// </summary>
        private static bool exceptionDialogOpen;

        private static bool isExceptionDialogOpen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return exceptionDialogOpen; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog(Control parent, [Localizable(true)] string message, int? preferredWidth = null)
        {
            if (!canShowExceptionDialog)
                return;
            // Raised before the dialog opens so that calls made while it is showing already see
            // it.
            exceptionDialogOpen = true;
            try
            {
                // preferredWidth > 0 is false for null, zero and negative widths, which then send
                // no settings; a width of 600 passes settings with PreferableWidth 600.
                showMessage(parent, message, MessageBoxButtons.OK, MessageBoxIcon.Error, null, preferredWidth > 0 ? new ValbeZa.Plugins.MessageBoxSettings { PreferableWidth = preferredWidth } : null);
            }
            finally
            {
                // Reset in finally: if showMessage threw, a flag left true would block every later
                // exception dialog.
                exceptionDialogOpen = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowExceptionDialog([Localizable(true)] string message)
        {
            // Same as a null parent, so the owner-less form of the message box is used.
            ShowExceptionDialog(null, message);
        }

        /// <summary>
        /// Shows the message through the program's message box service, or as a plain message box
        /// where the program has none (no main window yet).
        /// </summary>
        private static DialogResult showMessage(IWin32Window parent, string message, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton? defBtn = null, IMsgBoxParameter parameter = null, int timeToChoice = -1)
        {
            // A null core, GUI manager, host manager or box service each lead to the plain
            // MessageBox below.
            var core = CoreInstanse.Current;
            var msgBox = core?.GuiManager?.HostManager?.MsgBox;
            if (msgBox != null)
                return parent == null ? msgBox.ShowMessage(message, buttons, icon, defBtn, parameter, timeToChoice) : msgBox.ShowMessage(parent, message, buttons, icon, defBtn, parameter, timeToChoice);
            // The plain box takes its title from the core's Description, or the product name when
            // there is no core or description, and Button1 when no default is given; parameter and
            // timeToChoice have no effect on this path.
            return MessageBox.Show(parent, message, core?.Description ?? Application.ProductName, buttons, icon, defBtn ?? MessageBoxDefaultButton.Button1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowValbeZaDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons? buttons, ValbeZa.Plugins.MessageBoxSettings settings)
        {
            return default(DialogResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowConfirmationDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons)
        {
            return ShowConfirmationDialog(parent, message, buttons, MessageBoxIcon.Question);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowConfirmationDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons, MessageBoxDefaultButton defBtn, int timeToChoice = -1)
        {
            // Question icon with the caller's default button and time; no extra parameter is sent.
            return showMessage(parent, message, buttons, MessageBoxIcon.Question, defBtn, null, timeToChoice);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowConfirmationDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // No default button is given, so the plain fallback box starts on Button1.
            return showMessage(parent, message, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowConfirmationDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons, IMsgBoxParameter parameter)
        {
            return default(DialogResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IMsgBoxDialog ShowConfirmationDialogNotModal([Localizable(true)] string message, MessageBoxButtons buttons, Action<DialogResult> callback)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowConfirmationDialogNotModal([Localizable(true)] string message, MessageBoxButtons buttons, MessageBoxIcon icon, Action<DialogResult> callback)
        {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowAlertDialog(IWin32Window parent, [Localizable(true)] string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowAllOkDialog(IWin32Window parent, [Localizable(true)] string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowAllOkDialog([Localizable(true)] string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowWarningDialog(IWin32Window parent, [Localizable(true)] string message)
        {
            // OK only, with the warning icon; the result is discarded.
            showMessage(parent, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowWarningDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons)
        {
            // The caller picks the buttons and gets back the one that was clicked.
            return showMessage(parent, message, buttons, MessageBoxIcon.Warning);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowWarningDialogNotModal([Localizable(true)] string message, MessageBoxButtons buttons = MessageBoxButtons.OK, Action<DialogResult> callback = null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowWarningDialog([Localizable(true)] string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowStopDialog(IWin32Window parent, [Localizable(true)] string message)
        {
            // OK only, with the stop icon; the result is not returned.
            showMessage(parent, message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowStopDialog(IWin32Window parent, [Localizable(true)] string message, MessageBoxButtons buttons)
        {
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowStopDialog([Localizable(true)] string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RegisterTypes()
        {
        }


        /// <summary>
        /// Builds a fresh state from the grid's current columns; RestoreDataGridViewVollsState
        /// finds them again by Name, so renaming a column loses its saved width, visibility and
        /// place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DGVState SaveDataGridViewState(ICore core, DataGridView dgv)
        {
            var state = new DGVState();
            // Columns are read in collection order, hidden ones included; the on-screen order is
            // kept in each saved DisplayIndex.
            foreach (DataGridViewColumn column in dgv.Columns)
                state.Columns.Add(new DGVColumnState { Name = column.Name, Width = column.Width, DisplayIndex = column.DisplayIndex, Visible = column.Visible });
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RestoreDataGridViewVollsState(ICore core, DataGridView dgv, DGVState state)
        {
            // A window without a saved state (a new one) keeps its designed columns; a saved
            // column the grid no longer has is passed over.
            if (state == null)
                return;
            // position counts only the columns found, so gaps close up. Example: saved A at 0, B
            // at 1 and C at 2 on a grid without B puts A at 0 and C at 1.
            var position = 0;
            // OrderBy is stable, so saved columns with equal DisplayIndex keep their saved order;
            // assigning indexes in rising order lets each one land where set, while grid columns
            // missing from the state are moved along by the grid.
            foreach (var columnState in state.Columns.OrderBy(c => c.DisplayIndex))
            {
                // The name indexer yields null for a name the grid lacks, which the next line
                // passes over.
                var column = dgv.Columns[columnState.Name];
                if (column == null)
                    continue;
                column.Width = columnState.Width;
                column.Visible = columnState.Visible;
                column.DisplayIndex = position++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CorrectDataGridViewCollsState(ICore core, DataGridView dgv, DGVState state, int minCollWidth)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Form FindOwnerForm(Control c)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int TruncateSize(InstrumentType instrumentType, int size)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long TruncateSize(InstrumentType instrumentType, long size)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RoundLvl2Size(InstrumentType instrumentType, int size)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RoundLvl2Size(InstrumentType instrumentType, long size)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetNumericUpDownValue(NumericUpDown nud, decimal value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetNumericUpDownValue(NNumericUpDown nud, double value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetIntValue(NumericUpDown nud)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDoubleValue(NumericUpDown nud)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetDoubleValue(ComboBox cmb)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetTrackBarValue(NTrackBar track, double value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetSplitContainerDistance(SplitContainer spt, int distance, ICore core)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetScrollBarValue(ScrollBar sb, int value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureLocationInScreen(Form form)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Swap2Rows(DataGridView dgv, int r1Index, int r2Index)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidControl(IControl control)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillStripMenuItems<T>(ToolStripMenuItem rootMenuItem,
            ILookup<string, T> menuSubitems, Func<T, string> textExtractor, Func<T, object> tagExtractor,
            Action<T, ToolStripMenuItemEx> menuItemUpdater, EventHandler clickHandler,
            bool checkOnClick = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillStripMenuItems<T>(ToolStripMenuItem rootMenuItem,
            IEnumerable<T> menuSubitems, Func<T, string> textExtractor, Func<T, object> tagExtractor,
            Action<T, ToolStripMenuItemEx> menuItemUpdater, EventHandler clickHandler)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearMenuItems(ToolStripDropDownItem rootMenuItem, EventHandler clickHandler, bool disableRoot)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillMenuItems<T, TCommand>(TCommand rootItem,
            ILookup<string, T> menuSubitems, Func<T, string> textExtractor, Func<T, object> tagExtractor,
            Func<T, TCommand, bool> checkExtractor, 
            CommandEventHandler handler)
                where TCommand : NCommand, new()
        {
        }

        /// <summary>
        /// ClearMenuItems resolves to the generic two-argument overload, which takes the handler
        /// off every old command and empties the root before the new commands are added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillMenuItems<T, TCommand>(TCommand rootItem,
            IEnumerable<T> items, Func<T, string> textExtractor, Func<T, object> tagExtractor,
            Func<T, TCommand, bool> checkExtractor, 
            CommandEventHandler handler)
                where TCommand : NCommand, new()
        {
            // The root's commands are made anew: one an item, at most MaxMenuItems4List, each
            // with the item's text and tag and the click handler.
            ClearMenuItems(rootItem, handler);
            // Take caps the list at MaxMenuItems4List and drops later items; fewer items simply
            // give fewer commands.
            foreach (var item in items.Take(MaxMenuItems4List))
            {
                var command = new TCommand();
                command.Properties.Text = textExtractor(item);
                command.Properties.Tag = tagExtractor(item);
                // Without a checkExtractor a command keeps the Checked state a new TCommand starts
                // with; the extractor also receives the command, so it can change more than the
                // return value.
                if (checkExtractor != null)
                    command.Checked = checkExtractor(item, command);
                // Every command gets the same handler, which can tell them apart by
                // Properties.Tag, the value tagExtractor put there.
                command.Click += handler;
                rootItem.Commands.Add(command);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearMenuItems<TCommand>(TCommand rootItem,
            CommandEventHandler handler)
                where TCommand : NCommand
        {
            // Only this handler is removed; other subscribers on the old commands stay, and
            // removing a handler that was never added does nothing.
            foreach (var command in rootItem.Commands.ToList())
                command.Click -= handler;
            // Clear empties the root whatever was subscribed, so commands added to it by other
            // code go too.
            rootItem.Commands.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Form GetTopControl(Control control)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Control GetFirstCreateControl(Control control)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowDgvContextMenu(DataGridView dgv, NContextMenu ctxMenu, MouseEventArgs e)
        {
            // e.Location is relative to the control that raised the mouse event, so the menu opens
            // at the pointer when that control is the grid itself.
            ctxMenu.Show(dgv, e.Location);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowContextMenu(Control owner, NContextMenu ctxMenu, MouseEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, T control, Action<T> onOk) where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, IWin32Window parent, T control, Action<T> onOk) where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, T control, 
            [Localizable(true)] string title, Action<T> onOk) where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, IWin32Window parent, T control, 
            [Localizable(true)] string title, Action<T> onOk) where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, IWin32Window parent, T control, [Localizable(true)] string title, CreateWindowSettings settings, Action<T> onOk) where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, T control, [Localizable(true)] string title)
            where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool? ShowModal<T>(ICore core, T control)
            where T : class, IControl
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PerformThreadedActionWithModalBlock(IWin32Window parent, ICore core, string description, Action syncThreadedAction)
        {



            
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PerformAsyncActionWithModalBlock(IWin32Window parent, ICore core, string description, PerformAsyncActionWithModalBlockDelegate asyncAction)
        {

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Form GetCurrentForm()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDateTimePickerValue(NDateTimePicker picker, DateTime value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Convert2DisplayCurrency(double amount, IInstrument instrument, ICore core)
        {
            // core must not be null; its preference manager names the target currency.
            return Convert2Currency(amount, instrument, core.PreferenceManager.DisplayCurrency);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Convert2Currency(double amount, IInstrument instrument, Currencies currency)
        {
            // A zero amount or a missing instrument returns the amount unchanged. Otherwise the
            // amount, taken in the instrument's currency, goes through Money as a decimal, and the
            // cast throws OverflowException for NaN, infinity or values beyond decimal's range.
            return amount == 0 || instrument == null ? amount : (double)new ValbeZa.Plugins.MoneyHandler.Money((decimal)amount, instrument.Currency).ConvertToCurrency(currency).Amount;
        }        

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDirectory4Snapshots(IInstrument instrument, ICore core)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HandleDgvSort(DataGridView dgv,
            DataGridViewCellMouseEventArgs e,
            Action<DataGridView, int, SortOrder> sortCallback)
        {


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenOneInstancedControl<T>(ref T control, ICore core, Func<T> create, string description) 
            where T : AlroniaBaseUserControl, ICaptionProvider
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SaveFileDialog CreateSaveDialog([Localizable(true)] string fileTypeName, string fileExt, 
            [Localizable(true)] string title)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OpenFileDialog CreateOpenDialog([Localizable(true)] string fileTypeName, string fileExt, 
            [Localizable(true)] string title, string filter = "", string directory = "")
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateColorImage(Rectangle rectangle, Color color)
        {
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateColorImage(Size size, Color color)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image CreateColorImage(int width, int height, Color color)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateControlInSuspendDrawing(Control control, Action action)
        {
            // The control's layout waits until the action is done; it is then drawn once.
            control.SuspendLayout();
            // The try makes sure layout is resumed even when action throws; the exception still
            // reaches the caller.
            try
            {
                action();
            }
            finally
            {
                // ResumeLayout() carries out the layout that was held back while suspended.
                control.ResumeLayout();
                // Invalidate queues one repaint of the whole control after the update.
                control.Invalidate();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySave2File(string path, Action<Stream> save)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetDropDownWidth(Control parent, Point location, System.Collections.IEnumerable items, Font font = null)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInBrowser(Uri uri, Control parent)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInBrowser(Uri uri)
        {
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInBrowser(string uri)
        {
            // The string is handed to Process.Start as given; its exceptions reach the caller and
            // the returned process is not kept.
            System.Diagnostics.Process.Start(uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OpenInBrowser(string uri, Control parent)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image RedrawAndResizeImage(Image image, int width, int height)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvalidateDgvWithoutHeader(DataGridView dgv)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<NTreeNode> EnumerateAllNodes(NTreeViewEx tree)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<NTreeNode> EnumerateAllNodes(IEnumerable<NTreeNode> nodes)
        {
            yield break;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Currencies> GetCurrenciesList()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ICollection<string> GetPersonTitles()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ProcessInstrumentsHotKey(ICore core, IInstrument instrument, Keys keyData)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAdsResourcesFilePath(ICore core)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAdsSplashResourcesFilePath(ICore core)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSplashScreenImageFilePath(ICore core)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getResourcesDirectory(ICore core)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UniversalDgvSortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
        }

        #region DateTimePicker support
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDateTimeEditFormatString(bool allowSeconds)
        {
            return null;
        }

        #endregion

        #region TimeSpan support
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TimeSpan ParseTimeSpan(string strFromGui, bool isDayliHours = true)
        {
            return default(TimeSpan);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTimeSpanValue(TextBoxBase txt, TimeSpan ts, bool seconds = false)
        {
        }

        #endregion

        #region Binding DTP support
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDateTimePickerFormat(NDateTimePicker picker)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDateTimePickerBounds(NDateTimePicker picker, DateTime from, DateTime to)
        {
        }
        #endregion

        #region witch enums
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillComboBoxWithEnum<TEnum>(NComboBox cmb, TEnum? value = null)
            where TEnum : struct
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillComboBoxWithEnum<TEnum>(NComboBox cmb, IEnumerable<TEnum> checkedValues)
            where TEnum : struct
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TEnum? GetSeletedValueFromComboBoxWithEnum<TEnum>(NComboBox cmb, TEnum? defaultValue)
            where TEnum : struct
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TEnum> GetCheckedValuesFromComboBoxWithEnum<TEnum>(NComboBox cmb)
            where TEnum : struct
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillListBoxWithEnum<TEnum>(NListBox listBox, IEnumerable<TEnum> checkedValues = null)
            where TEnum : struct
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TEnum> GetCheckedValuesFromListBoxWithEnum<TEnum>(NListBox listBox)
            where TEnum : struct
        {
            return null;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async Task DecorateControlLoading(Control loadingHolderControl, 
            Func<Task> loadingActions)
        {
            // The holder shows the wait cursor while the actions load.
            var cursor = loadingHolderControl.Cursor;
            // The previous cursor is kept so nested calls unwind correctly: an inner call saves
            // the wait cursor and puts it back, then the outer call restores the original.
            loadingHolderControl.Cursor = Cursors.WaitCursor;
            // An action that throws before returning its task, or returns a null task, is covered
            // too, because the call and the await both sit inside the try.
            try
            {
                await loadingActions();
            }
            finally
            {
                // Restored in finally on success, fault or cancellation, and the exception still
                // reaches the awaiting caller; after the await the method resumes on the captured
                // context, which is the UI thread when it was started there.
                loadingHolderControl.Cursor = cursor;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void loadingHolderControl_Resize(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatSizeInBytes(long size)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatProfitLoss(ICore core, double pl, bool isPercent = false)
        {
            return null;
            
        }

        #region NUIDocument handling
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SanitizeText(string text)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string DesanitizeText(string text)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStaticText(NUIDocument document)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStaticText(NUIDocument document, string text)
        {
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetStartupAutoConnect(ICore core, bool autoStartDatafeedSetting = true, bool autoStartBrokerSetting = true)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IWindowControlHost SetUpWindowControlHost(IControl control, string name, CreateWindowSettings settings, Form hostForm, ICore core, Form parent)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void activateForm(Form form)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckCrossThreadAccessToControl(Control control = null, string controlName = null)
        {

            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCrossThreadAccessToControl(Control control = null, string controlName = null)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap GetStarRatingImage(double? value, int starCount, Rectangle bounds, Color borderColor)
        {
            return null;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PointF[] createStar(PointF center, float innerRadius, float outerRadius)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsActive(Control control)
        {
            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DisconnectAllDatafeeds()
        {
            return true;
        }

	    [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetDateTimePickerValue(DateTimePicker dtpPicker, DateTime value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowRefreshRateDialog(ICore core, int initValue, Action<int> onOkFunc)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopySelectedElementsToClipboard(ListBox listBox)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SafetySetChecked(IToolbarItem toolbarItem, bool isChecked)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<Form> GetOpenForms(ICore core = null)
        {
            return null;
            
        }
    }
}
