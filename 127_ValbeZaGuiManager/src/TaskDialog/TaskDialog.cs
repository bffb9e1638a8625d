using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.GuiManager.FormTitleRender;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TaskDialog
{
    public class AlroniaTaskDialogEventArgs : NCancelEventArgs
    {
        public AlroniaTaskDialog Dialog { get; set; }

        public TaskDialogNotification Notification { get; set; }

        public NForm Form { get; set; }

        /// <summary>
        /// Form is not set here and stays null until assigned.
        /// </summary>
        public AlroniaTaskDialogEventArgs(AlroniaTaskDialog dialog, TaskDialogNotification notification)
        {
            Dialog = dialog;
            Notification = notification;
        }
    }

    public partial class AlroniaTaskDialog : NForm
    {
        private int calculatedWidth;
        private TableLayoutPanel layoutPanel;
        private readonly NPaletteUIElementHost buttonHost;
        private readonly NPaletteUIElementHost contentHost;
        private readonly NUIElementContainer buttonContainer;
        private readonly NPaletteUIElementHost footerHost;
        private readonly FormTitleRenderer titleRenderer;
        private readonly System.Threading.Timer closeTimer;
        private int lastActivityTick;
        private int closeDelay;
        private readonly object syncRoot;
        private readonly int initialHeight;

        public NPushButtonElement[] UserButtons { get; set; }

        protected int DefaultWidth => 387;
        protected int MinimumWidth => 100;

        public string Title { get; set; }

        public Bitmap CaptionImage { get; set; }

        public TaskDialogDisplayPosition DisplayPosition { get; set; }

        public int PreferredWidth { get; set; }

        public NLabelElement Content { get; private set; }

        public NProgressBarElement ProgressBar { get; private set; }

        public NCheckBoxElement Verification { get; private set; }

        public int DefaultButtonId { get; set; }

        public TaskDialogProgressType ProgressType { get; set; }

        public int TimerInterval { get; set; } = 2000;

        public bool EnableTimer { get; set; }

        public bool Minimizable { get; set; } = true;

        public event AlroniaTaskDialogCallBack Notify;

        public AlroniaTaskDialog()
        {
            InitializeComponent();

            // Starts a one-shot check three seconds after construction; Show reschedules it to
            // repeat only when EnableTimer is set.
            closeTimer = new System.Threading.Timer(OnCloseTimerElapsed, null,
                (int)TimeSpan.FromSeconds(3).TotalMilliseconds, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Shows without blocking and leaves the close timer's schedule unchanged.
        /// </summary>
        public void ShowNonModal(IWin32Window parent)
        {
            base.Show(parent);
        }

        /// <summary>
        /// Returns the DialogResult as an int; this blocks until the dialog closes.
        /// </summary>
        public int Show(IWin32Window parent)
        {
            // The activity tick is taken before the timer starts so the first elapsed check
            // measures from the moment of showing.
            lastActivityTick = Environment.TickCount;
            if (EnableTimer)
            {
                // Both the first delay and the period use TimerInterval, 2000 ms by default, so
                // the check repeats every two seconds until disposed.
                closeTimer.Change(TimeSpan.FromMilliseconds(TimerInterval),
                    TimeSpan.FromMilliseconds(TimerInterval));
            }

            // The timer callback runs on a thread-pool thread, not the UI thread.
            return (int)ShowDialog(parent);
        }

        private void InitializeComponent()
        {
        }

        private void LayoutControls()
        {
        }

        private void ApplyButtonStyles()
        {
        }

        private void UpdateColors()
        {
        }

        private void SetButtonResult(NPushButtonElement button, int result)
        {
        }

        private void UpdateButtonColor(NPushButtonElement button, bool isPressed = false)
        {
        }

        private Color DrawColor(NPushButtonElement button, bool isMouseOver, Color baseColor)
        {
            return Color.Empty;
        }

        private int GetContentHeight()
        {
            return 0;
        }

        private void LayoutContent()
        {
        }

        private void LayoutCaption()
        {
        }

        private void LayoutButtons()
        {
        }

        private void OnHostResize(object sender, EventArgs e)
        {
        }

        private void ApplyTheme()
        {
        }

        private INTheme GetTheme()
        {
            return null;
        }

        private void UpdateLayout()
        {
        }

        private void UpdateSize()
        {
        }

        private void UpdatePosition()
        {
        }

        private void OnCloseTimerElapsed(object state)
        {
        }

        private T FindElement<T>(string name)
        {
            return default(T);
        }

        private NPaintContext CreatePaintContext()
        {
            return null;
        }

        private NSize ScaleSize(NSize size)
        {
            return default(NSize);
        }

        private FormStartPosition GetStartPosition()
        {
            return FormStartPosition.Manual;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Button and content colors follow the form's back color.
            UpdateColors();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is disposed before the base form so its callback stops being scheduled
            // while the form is torn down.
            if (closeTimer != null)
            {
                closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A style sheet change reapplies the same colors as a back color change.
        /// </summary>
        private void OnStyleSheetChanged(object sender, NPropertyChangedEventArgs e)
        {
            UpdateColors();
        }

        private void ResetCloseTimer()
        {
        }

        private void OnButtonContainerMouseMove(object sender, MouseEventArgs e)
        {
        }

        private bool IsMouseInButton(NPushButtonElement button)
        {
            return true;
        }

        private bool HandleButtonClick(NPushButtonElement button)
        {
            return true;
        }
    }
}
