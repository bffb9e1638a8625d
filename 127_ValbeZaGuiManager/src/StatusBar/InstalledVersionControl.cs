using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
namespace ValbeZa.GuiManager.StatusBar
{
    /// <summary>
    /// Label showing the application's product version. Double-clicking it copies the version to
    /// the clipboard.
    /// </summary>
    internal sealed class InstalledVersionControl : StatusBarControlBase
    {
        private readonly InstalledVersionPanel _panel;
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel _flowPanel;
        private ToolTip _toolTip;
        private Label _lblVersion;

        /// <summary>
        /// Gets/sets the text shown by the version label
        /// </summary>
        private string VersionText
        {
            get
            {
                return _lblVersion.Text;
            }
            set
            {
                _lblVersion.Text = value;
                // The tooltip repeats the text so the full version stays readable when the
                // fixed-width panel clips the label.
                _toolTip.SetToolTip(_lblVersion, value);
            }
        }

        #region Construction
        /// <summary>
        /// Default constructor
        /// </summary>
        public InstalledVersionControl(InstalledVersionPanel panel)
            : base()
        {
            _panel = panel;
            InitializeComponent();
            // Must follow InitializeComponent, because the label and tooltip are created there.
            UpdateVersionText();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Shows the installed version in the label
        /// </summary>
        private void UpdateVersionText()
        {
            // Application.ProductVersion comes from the entry assembly's version attributes.
            VersionText = Application.ProductVersion;
        }

        /// <summary>
        /// Copies the shown version to the clipboard
        /// </summary>
        private void CopyVersionToClipboard()
        {
            // Clipboard.SetText throws on null or empty text, so an empty label copies nothing.
            if (!string.IsNullOrEmpty(VersionText))
            {
                Clipboard.SetText(VersionText);
            }
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Raised by the panel when configuration is changed and the label should be updated
        /// </summary>
        public void ConfigurationChanged()
        {
            // Calls may come from any thread. BeginInvoke queues the update on the UI thread
            // without waiting, which requires the control's handle to exist.
            if (InvokeRequired) BeginInvoke(new MethodInvoker(UpdateVersionText));
            else UpdateVersionText();
        }

        #endregion
        #region Overrides

        /// <summary>
        /// Method that is overriden and is used to dispose of the underlying resources
        /// and the objects that were used to properly paint the panel
        /// </summary>
        /// <param name="disposing">If true the underlying components are diposed otherwise not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._flowPanel = new System.Windows.Forms.FlowLayoutPanel();
			this._lblVersion = new System.Windows.Forms.Label();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._flowPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _flowPanel
			// 
			this._flowPanel.Controls.Add(this._lblVersion);
			this._flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._flowPanel.Margin = new System.Windows.Forms.Padding(0);
			this._flowPanel.Name = "_flowPanel";
			this._flowPanel.WrapContents = false;
			// 
			// _lblVersion
			// 
			this._lblVersion.AutoSize = true;
			this._lblVersion.Margin = new System.Windows.Forms.Padding(2, 3, 2, 0);
			this._lblVersion.Name = "_lblVersion";
			this._lblVersion.DoubleClick += (s, e) => CopyVersionToClipboard();
			// 
			// InstalledVersionControl
			// 
			this.Controls.Add(this._flowPanel);
			this.Name = "InstalledVersionControl";
			this._flowPanel.ResumeLayout(false);
			this._flowPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
    }


}
