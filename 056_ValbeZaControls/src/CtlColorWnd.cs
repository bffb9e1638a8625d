/*
 * Wraps a `CtlColor` with OK and Cancel buttons in a closable panel. `Color` and
 * `AlphaEditAllowed` are passed straight through to the inner picker. Both buttons close the host
 * window; OK also sets `MyOKButtonClicked`.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
  public class CtlColorWnd : ValbeZa.Plugins.AlroniaBaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private CtlColor MyColorControl;
        private NButton MyOKButton;
        private NButton MyCancelButton;
        private Panel MyContentPanel;
        private Panel MyButtonPanel;
        private Label MyContentSeparator;
        private Label MyButtonSeparator;

        [System.ComponentModel.Browsable(false)]
        public CtlColor ColorControl
        {
            get
            {
                return MyColorControl;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Color Color
        {
            get
            {
                return MyColorControl.Color;
            }
            set
            {
                MyColorControl.Color = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool AlphaEditAllowed
        {
            get
            {
                return MyColorControl.AlphaEditAllowed;
            }
            set
            {
                MyColorControl.AlphaEditAllowed = value;
            }
        }

        /// <summary>
        /// Set true only by the OK button.
        /// </summary>
        private bool MyOKButtonClicked;

        #region class constructors
        public CtlColorWnd() : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Override methods

        protected override void OnLoad(EventArgs e)
        {
            // Button handlers are attached when the control loads, not in `InitializeComponent`.
            MyOKButton.Click += new EventHandler(OnOKButtonClick);
            MyCancelButton.Click += new EventHandler(OnCancelButtonClick);

            MyColorControl.Focus();
            base.OnLoad(e);
        }

        #endregion Override methods

        #region Event handling

        private void OnOKButtonClick(object sender, EventArgs e)
        {
            MyOKButtonClicked = true;
            // Both buttons route closing through the thread check below.
            CloseWindow(new VoidFunction(CloseWindow));
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            CloseWindow(new VoidFunction(CloseWindow));
        }

        /// <summary>
        /// Runs the closing on the control's thread.
        /// </summary>
        private void CloseWindow(VoidFunction close)
        {
            // Off the UI thread, the close is queued with `BeginInvoke` and this call returns at
            // once; otherwise it runs now.
            if (InvokeRequired)
                BeginInvoke(close);
            else
                close();
        }

        private void CloseWindow()
        {
            // Closes `ParentContentWindow` when it is set; otherwise closes the containing form,
            // if there is one.
            if (ParentContentWindow != null)
                ParentContentWindow.Close();
            else
                FindForm()?.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        	base.Dispose(disposing);
        }
        #endregion Event handling

        /// <summary>
        /// The picker fills the content panel above a 2-pixel separator, and the buttons sit in a
        /// 36-pixel panel docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MyColorControl = new CtlColor();
            this.MyOKButton = new NButton();
            this.MyCancelButton = new NButton();
            this.MyContentPanel = new Panel();
            this.MyButtonPanel = new Panel();
            this.MyContentSeparator = new Label();
            this.MyButtonSeparator = new Label();
            this.MyContentPanel.SuspendLayout();
            this.MyButtonPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // MyContentPanel
            //
            this.MyContentPanel.Controls.Add(this.MyColorControl);
            this.MyContentPanel.Controls.Add(this.MyContentSeparator);
            this.MyContentPanel.Dock = DockStyle.Fill;
            //
            // MyColorControl
            //
            this.MyColorControl.Dock = DockStyle.Fill;
            //
            // MyContentSeparator
            //
            this.MyContentSeparator.BorderStyle = BorderStyle.Fixed3D;
            this.MyContentSeparator.Dock = DockStyle.Bottom;
            this.MyContentSeparator.Height = 2;
            //
            // MyButtonPanel
            //
            this.MyButtonPanel.Controls.Add(this.MyButtonSeparator);
            this.MyButtonPanel.Controls.Add(this.MyOKButton);
            this.MyButtonPanel.Controls.Add(this.MyCancelButton);
            this.MyButtonPanel.Dock = DockStyle.Bottom;
            this.MyButtonPanel.Height = 36;
            //
            // MyButtonSeparator
            //
            this.MyButtonSeparator.Dock = DockStyle.Top;
            this.MyButtonSeparator.Height = 4;
            //
            // MyOKButton
            //
            this.MyOKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.MyOKButton.Location = new System.Drawing.Point(104, 8);
            this.MyOKButton.Size = new System.Drawing.Size(75, 23);
            this.MyOKButton.Text = "OK";
            //
            // MyCancelButton
            //
            this.MyCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.MyCancelButton.Location = new System.Drawing.Point(185, 8);
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.Text = "Cancel";
            //
            // CtlColorWnd
            //
            this.Controls.Add(this.MyContentPanel);
            this.Controls.Add(this.MyButtonPanel);
            this.Size = new System.Drawing.Size(268, 290);
            this.MyButtonPanel.ResumeLayout(false);
            this.MyContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
