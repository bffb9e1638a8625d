using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager.StatusBar
{
    
   
    /// <summary>
    /// R and W labels for disk activity. Whatever recolours them is reverted to grey on the next
    /// 500 ms tick.
    /// </summary>
    internal class DriveStatusControl : StatusBarControlBase
    {
        private readonly AlroniaStatusBar _statusBar;

        /// <summary>
        /// Public constructor that intializes the panel.
        /// </summary>
        /// <param name="statusBar">Reference to the AlroniaStatusBar</param>
        public DriveStatusControl(AlroniaStatusBar statusBar)
            : base()
        {
            _statusBar = statusBar;
            InitializeComponent();
        }
        #region Public methods

        /// <summary>
        /// Method that affects the visibility of the read and write
        /// hdd status
        /// </summary>
        public void ShowHddStatus()
        {
            // The labels are registered before the panel is shown and the reset timer started, so
            // activity is reflected from the first tick.
            FileSystemHelper.SetFileStreamNotifier(_lblRead, _lblWrite);
            _flowPanel.Visible = true;
            _activityTimer.Start();
        }

        /// <summary>
        /// Method that affects the visibility of the read and write
        /// hdd status
        /// </summary>
        public void HideHddStatus()
        {
            // Unregisters first so no activity reaches the hidden labels. The labels keep their
            // current colour until the timer runs again.
            FileSystemHelper.SetFileStreamNotifier(null, null);
            _activityTimer.Stop();
            _flowPanel.Visible = false;
        }
        #endregion

        #region Events

        /// <summary>
        /// Resets the read and write activity indicators
        /// </summary>
        private void _activityTimer_Tick(object sender, EventArgs e)
        {
            // Each highlight lasts at most one timer interval (up to 500 ms).
            _lblRead.ForeColor = SystemColors.GrayText;
            _lblWrite.ForeColor = SystemColors.GrayText;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the objects that were used to properly render the HDD status panel
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // DriveStatusPanel clears the same registration. Clearing it twice is harmless
                // because null replaces null.
                FileSystemHelper.SetFileStreamNotifier(null, null);

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Label _lblRead;
        private Timer _activityTimer;
        private FlowLayoutPanel _flowPanel;
        private ToolTip _toolTip;
        private Label _lblWrite;

        /// <summary>
        /// Component Designer generated code
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._flowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this._lblRead = new System.Windows.Forms.Label();
            this._lblWrite = new System.Windows.Forms.Label();
            this._activityTimer = new System.Windows.Forms.Timer(this.components);
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._flowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _flowPanel
            // 
            this._flowPanel.Controls.Add(this._lblRead);
            this._flowPanel.Controls.Add(this._lblWrite);
            this._flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._flowPanel.Margin = new System.Windows.Forms.Padding(0);
            this._flowPanel.Name = "_flowPanel";
            this._flowPanel.Visible = false;
            this._flowPanel.WrapContents = false;
            // 
            // _lblRead
            // 
            this._lblRead.AutoSize = true;
            this._lblRead.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblRead.Margin = new System.Windows.Forms.Padding(2, 3, 2, 0);
            this._lblRead.Name = "_lblRead";
            this._lblRead.Text = "R";
            this._toolTip.SetToolTip(this._lblRead, "Hard disk read activity");
            // 
            // _lblWrite
            // 
            this._lblWrite.AutoSize = true;
            this._lblWrite.ForeColor = System.Drawing.SystemColors.GrayText;
            this._lblWrite.Margin = new System.Windows.Forms.Padding(2, 3, 2, 0);
            this._lblWrite.Name = "_lblWrite";
            this._lblWrite.Text = "W";
            this._toolTip.SetToolTip(this._lblWrite, "Hard disk write activity");
            // 
            // _activityTimer
            // 
            this._activityTimer.Interval = 500;
            this._activityTimer.Tick += new System.EventHandler(this._activityTimer_Tick);
            // 
            // DriveStatusControl
            // 
            this.Controls.Add(this._flowPanel);
            this.Name = "DriveStatusControl";
            this._flowPanel.ResumeLayout(false);
            this._flowPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
