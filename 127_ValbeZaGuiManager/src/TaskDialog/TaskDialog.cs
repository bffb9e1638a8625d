/*
 * A Nevron-styled dialog form with a content label, an optional progress bar and verification box,
 * and a row of user buttons, each carrying an integer answer in its Tag. The layout runs in
 * OnLoad, so properties set before showing take effect. Show arms an optional repeating timer and
 * returns the closing answer as an int. Notify reports Created after layout, a cancelable
 * ButtonClicked, Timer ticks marshalled to the UI thread, and Destroyed after closing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.GuiManager.FormTitleRender;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.TaskDialog
{
    /// <summary>
    /// Cancel, inherited from NCancelEventArgs, lets a ButtonClicked handler keep the dialog open.
    /// </summary>
    public class AlroniaTaskDialogEventArgs : NCancelEventArgs
    {
        public AlroniaTaskDialog Dialog { get; set; }

        public TaskDialogNotification Notification { get; set; }

        public NForm Form { get; set; }

        public AlroniaTaskDialogEventArgs(AlroniaTaskDialog dialog, TaskDialogNotification notification)
        {
            Dialog = dialog;
            Notification = notification;
        }
    }

    public partial class AlroniaTaskDialog : NForm
    {
        /// <summary>
        /// Written by UpdateSize and read by LayoutContent; it is 0 before the first size pass, so
        /// the first content layout wraps at DefaultWidth.
        /// </summary>
        private int calculatedWidth;
        private TableLayoutPanel layoutPanel;
        private readonly NPaletteUIElementHost buttonHost = new NPaletteUIElementHost();
        private readonly NPaletteUIElementHost contentHost = new NPaletteUIElementHost();
        private readonly NUIElementContainer buttonContainer = new NUIElementContainer();
        private readonly NPaletteUIElementHost footerHost = new NPaletteUIElementHost();
        private readonly FormTitleRenderer titleRenderer;
        /// <summary>
        /// A thread-pool timer; its callback marshals onto the dialog's thread through BeginInvoke.
        /// </summary>
        private readonly System.Threading.Timer closeTimer;
        private int lastActivityTick;
        private int closeDelay;
        /// <summary>
        /// Guards lastActivityTick writes and the disposed/handle check in the timer callback.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly int initialHeight;

        /// <summary>
        /// Each button answers with its int Tag, else its DialogResult; null counts as no buttons.
        /// </summary>
        public NPushButtonElement[] UserButtons { get; set; }

        /// <summary>
        /// In 96-dpi units; UpdateSize scales the width to the screen.
        /// </summary>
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

        /// <summary>
        /// In milliseconds; Show uses it as both the due time and the period.
        /// </summary>
        public int TimerInterval { get; set; } = 2000;

        public bool EnableTimer { get; set; }

        public bool Minimizable { get; set; } = true;

        public event AlroniaTaskDialogCallBack Notify;

        public AlroniaTaskDialog()
        {
            InitializeComponent();

            // One-shot, three seconds after construction with no period, unless Show reschedules
            // it.
            closeTimer = new System.Threading.Timer(OnCloseTimerElapsed, null,
                (int)TimeSpan.FromSeconds(3).TotalMilliseconds, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Returns at once and leaves the timer and the activity tick untouched.
        /// </summary>
        public void ShowNonModal(IWin32Window parent)
        {
            base.Show(parent);
        }

        public int Show(IWin32Window parent)
        {
            lastActivityTick = Environment.TickCount;
            // With 2000 ms, handlers get a Timer notification every 2 seconds until the form
            // closes.
            if (EnableTimer)
            {
                closeTimer.Change(TimeSpan.FromMilliseconds(TimerInterval),
                    TimeSpan.FromMilliseconds(TimerInterval));
            }

            return (int)ShowDialog(parent);
        }

        /// <summary>
        /// The content text, progress bar and verification box above the row of buttons.
        /// </summary>
        private void InitializeComponent()
        {
            Content = new NLabelElement { AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(12) };
            ProgressBar = new NProgressBarElement { Dock = DockStyle.Top, Visible = false };
            Verification = new NCheckBoxElement { AutoSize = true, Visible = false };
            layoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoSize = true };

            contentHost.AutoSize = true;
            contentHost.Dock = DockStyle.Fill;
            contentHost.Controls.Add(ProgressBar);
            contentHost.Controls.Add(Content);
            footerHost.AutoSize = true;
            footerHost.Dock = DockStyle.Fill;
            footerHost.Controls.Add(Verification);
            buttonContainer.AutoSize = true;
            buttonContainer.Dock = DockStyle.Right;
            buttonContainer.FlowDirection = FlowDirection.RightToLeft;
            buttonContainer.MouseMove += OnButtonContainerMouseMove;
            buttonHost.AutoSize = true;
            buttonHost.Dock = DockStyle.Fill;
            buttonHost.Controls.Add(buttonContainer);
            buttonHost.Resize += OnHostResize;

            layoutPanel.Controls.Add(contentHost, 0, 0);
            layoutPanel.Controls.Add(footerHost, 0, 1);
            layoutPanel.Controls.Add(buttonHost, 0, 2);

            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(layoutPanel);
        }

        /// <summary>
        /// Sizing follows the button layout because UpdateSize reads the button container's
        /// preferred height; position comes last.
        /// </summary>
        private void LayoutControls()
        {
            LayoutCaption();
            LayoutContent();
            LayoutButtons();
            ApplyButtonStyles();
            UpdateSize();
            UpdatePosition();
        }

        private void ApplyButtonStyles()
        {
            foreach (var button in UserButtons ?? new NPushButtonElement[0])
            {
                button.FlatStyle = FlatStyle.Flat;
                button.AutoSize = true;
            }
            UpdateColors();
        }

        private void UpdateColors()
        {
            foreach (var button in UserButtons ?? new NPushButtonElement[0])
                UpdateButtonColor(button);
        }

        /// <summary>
        /// The answer a button gives is kept with it; the dialog, not WinForms, closes with it.
        /// </summary>
        private void SetButtonResult(NPushButtonElement button, int result)
        {
            button.Tag = result;
            button.DialogResult = DialogResult.None;
        }

        private void UpdateButtonColor(NPushButtonElement button, bool isPressed = false)
        {
            // Hover lightens the form's back color; a press darkens whatever the hover step gave.
            var color = DrawColor(button, IsMouseInButton(button), BackColor);
            button.BackColor = isPressed ? ControlPaint.Dark(color) : color;
        }

        private Color DrawColor(NPushButtonElement button, bool isMouseOver, Color baseColor)
        {
            return isMouseOver ? ControlPaint.Light(baseColor) : baseColor;
        }

        private int GetContentHeight()
        {
            // The label's preferred height plus its vertical padding (12 + 12 = 24), plus the bar
            // when shown.
            return Content.PreferredHeight + Content.Padding.Vertical + (ProgressBar.Visible ? ProgressBar.Height : 0);
        }

        private void LayoutContent()
        {
            // The wrap width excludes the horizontal padding: with no width yet, 387 - 24 = 363;
            // height 0 leaves it unlimited.
            Content.MaximumSize = new Size(Math.Max(MinimumWidth, calculatedWidth > 0 ? calculatedWidth : DefaultWidth) - Content.Padding.Horizontal, 0);
            ProgressBar.Visible = ProgressType != TaskDialogProgressType.None;
            // Any type other than Marquee draws blocks.
            ProgressBar.Style = ProgressType == TaskDialogProgressType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            Verification.Visible = !string.IsNullOrEmpty(Verification.Text);
        }

        private void LayoutCaption()
        {
            Text = Title ?? string.Empty;
            if (CaptionImage != null)
                Icon = Icon.FromHandle(CaptionImage.GetHicon());
        }

        /// <summary>
        /// The user buttons from right to left, each answering with its result (its Tag, else its DialogResult);
        /// the default one takes Enter.
        /// </summary>
        private void LayoutButtons()
        {
            buttonContainer.Controls.Clear();
            // The container flows right to left, so adding in reverse keeps the array order left
            // to right on screen.
            foreach (var button in Enumerable.Reverse(UserButtons ?? new NPushButtonElement[0]))
            {
                // An int Tag wins; otherwise a button with DialogResult.OK gets Tag 1.
                SetButtonResult(button, button.Tag is int ? (int)button.Tag : (int)button.DialogResult);
                // Removing first keeps repeated layout passes from attaching the handler twice.
                button.Click -= OnButtonClick;
                button.Click += OnButtonClick;
                buttonContainer.Controls.Add(button);
                // If several buttons match, the last one added, the first in the array, becomes
                // AcceptButton.
                if ((int)button.Tag == DefaultButtonId)
                    AcceptButton = button;
            }
        }

        /// <summary>
        /// Recomputes wrapping and client size but not the start position.
        /// </summary>
        private void OnHostResize(object sender, EventArgs e)
        {
            UpdateLayout();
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
            LayoutContent();
            UpdateSize();
        }

        /// <summary>
        /// The preferred width (never below the minimum), else the default one; as high as the content and the buttons.
        /// </summary>
        private void UpdateSize()
        {
            // PreferredWidth 0 gives 387, 50 gives 100, 500 gives 500.
            calculatedWidth = PreferredWidth > 0 ? Math.Max(MinimumWidth, PreferredWidth) : DefaultWidth;
            // The button row is 16 units taller than the container; at 144 dpi a width of 387
            // becomes about 580.
            var buttons = ScaleSize(new NSize(calculatedWidth, buttonContainer.PreferredSize.Height + 16));
            // The content and verification heights are added unscaled.
            ClientSize = new Size(buttons.Width, GetContentHeight() + (Verification.Visible ? Verification.Height : 0) + buttons.Height);
        }

        private void UpdatePosition()
        {
            StartPosition = GetStartPosition();
        }

        /// <summary>
        /// Tells the Notify handlers on the dialog's thread that the timer ticked.
        /// </summary>
        private void OnCloseTimerElapsed(object state)
        {
            lock (syncRoot)
            {
                // Skips a form that is gone or has no handle, since BeginInvoke needs a window
                // handle.
                if (IsDisposed || !IsHandleCreated)
                    return;
            }
            BeginInvoke(new MethodInvoker(() => Notify?.Invoke(this, new AlroniaTaskDialogEventArgs(this, TaskDialogNotification.Timer) { Form = this })));
        }

        private T FindElement<T>(string name)
        {
            return Controls.Find(name, true).OfType<T>().FirstOrDefault();
        }

        private NPaintContext CreatePaintContext()
        {
            return NPaintContext.Create(CreateGraphics(), default(Nevron.GraphicsCore.NRectangle), default(Nevron.GraphicsCore.NRectangle), null, null, 1, null,
                System.Drawing.Text.TextRenderingHint.SystemDefault, RightToLeft == RightToLeft.Yes, true, true, true, Enabled, null);
        }

        /// <summary>
        /// The size at the screen's resolution (96 dpi is one to one).
        /// </summary>
        private NSize ScaleSize(NSize size)
        {
            // A factor of DpiX/96 and DpiY/96; at 120 dpi everything grows by 1.25.
            using (var graphics = CreateGraphics())
                return new NSize(size.Width * graphics.DpiX / 96, size.Height * graphics.DpiY / 96);
        }

        private FormStartPosition GetStartPosition()
        {
            // Any position other than CenterScreen centers on the parent.
            return DisplayPosition == TaskDialogDisplayPosition.CenterScreen ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Escape answers Cancel.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                // Escape closes without a ButtonClicked notification, so handlers cannot cancel
                // it; returning true ends key processing.
                DialogResult = DialogResult.Cancel;
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Button colors derive from the form's back color.
            UpdateColors();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LayoutControls();
            // Raised after layout, so handlers see the final sizes and controls.
            Notify?.Invoke(this, new AlroniaTaskDialogEventArgs(this, TaskDialogNotification.Created) { Form = this });
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Notify?.Invoke(this, new AlroniaTaskDialogEventArgs(this, TaskDialogNotification.Destroyed) { Form = this });
        }

        protected override void Dispose(bool disposing)
        {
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
            // Clears both the due time and the period, so no Timer notification follows closing.
            closeTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// A button closes the dialog with its answer unless a Notify handler cancels the click.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            var button = (NPushButtonElement)sender;
            // The pressed color is applied even if a handler then cancels.
            UpdateButtonColor(button, true);
            if (!HandleButtonClick(button))
                return;
            // LayoutButtons has made every Tag an int, so this cast reads the stored answer.
            DialogResult = (DialogResult)(int)button.Tag;
            Close();
        }

        private void OnStyleSheetChanged(object sender, NPropertyChangedEventArgs e)
        {
            UpdateColors();
        }

        private void ResetCloseTimer()
        {
            // Only records the time; the timer's schedule is not changed.
            lock (syncRoot)
                lastActivityTick = Environment.TickCount;
        }

        private void OnButtonContainerMouseMove(object sender, MouseEventArgs e)
        {
            ResetCloseTimer();
            // Recolors on every move so the hover color follows the pointer.
            UpdateColors();
        }

        private bool IsMouseInButton(NPushButtonElement button)
        {
            // Converts the screen position to button coordinates; it is false before the button
            // has a handle.
            return button.IsHandleCreated && button.ClientRectangle.Contains(button.PointToClient(MousePosition));
        }

        private bool HandleButtonClick(NPushButtonElement button)
        {
            var args = new AlroniaTaskDialogEventArgs(this, TaskDialogNotification.ButtonClicked) { Form = this };
            // Here the sender is the button, whereas the other notifications pass the dialog.
            Notify?.Invoke(button, args);
            return !args.Cancel;
        }
    }
}
