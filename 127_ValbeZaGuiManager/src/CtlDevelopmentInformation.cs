/*
 * Shows the current user's key-file status, four counters and the installed components with their
 * versions, plus two help links and a button that opens the key file's location. On first show,
 * UpdateMachineInformation runs before the components list is written. If the key file named by
 * the user handler is missing, it shows the request button, hides the machine-ID captions, the M
 * and S values and the counters, and puts a localized message into the H value. Otherwise show()
 * sets the counters to "0". The components box gets one tab-separated name and version line for
 * each component file found on disk, then a fixed common-resources line. Requesting a key opens a
 * registration pane and then re-runs the machine update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValbeZa.CommonResources;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Controls.Rtf;
using ValbeZa.Helper;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Control that shows the developement information.
    /// </summary>
    internal class CtlDevelopmentInformation : AlroniaBaseUserControl
    {
        #region Fields

        /// <summary>
        /// Supplies the user handler, which gives the key-file path, and the GUI manager, which
        /// hosts the registration pane.
        /// </summary>
        private readonly ICore _core;
        /// <summary>
        /// Released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Hidden by the designer; UpdateMachineInformation makes it visible only when the key file
        /// does not exist.
        /// </summary>
        private AlroniaButton btnRequestSystemKey;
        private Label lblMachineIdHEading;
        /// <summary>
        /// Keeps the designer's "-" unless the key file is missing, in which case it carries the
        /// localized no-key message.
        /// </summary>
        private Label lblMachineIdHValue;
        private Label lblMachineIdMEading;
        private Label lblMachineIdMValue;
        private Label lblMachineIdSEading;
        private Label lblMachineIdSValue;
        private AlroniaLinkLabel lnkFaq;
        private Label lblFaq;
        private AlroniaLinkLabel lnkWeb;
        private Label lblWeb;
        private Label lblSwitches;
        /// <summary>
        /// The four counter values start at "0" in the designer, and both branches of the machine
        /// update write "0" again.
        /// </summary>
        private Label lblNumSwitches;
        private Label lblTextControls;
        private Label lblNumTextControls;
        private Label lblListViews;
        private Label lblNumListViews;
        private Label lblDependentControls;
        private Label lblNumDependentControls;
        private Label lblComponents;
        /// <summary>
        /// Has three columns and five rows: captions, values, and the logo spanning the first four
        /// rows on the right, with the counters table spanning all three columns in the last row.
        /// </summary>
        private TableLayoutPanel tblMachineInformation;
        private TableLayoutPanel tblCounters;
        private AlroniaGroupBox grpMachineInformation;
        private AlroniaGroupBox grpComponents;
        private TableLayoutPanel tblComponents;
        private TableLayoutPanel tblLinks;
        private PictureBox picLogo;
        private AlroniaButton btnSystemFile;
        /// <summary>
        /// Read-only. OnFirstTimeShow fills it one line per component, and any link the box detects
        /// in that text opens through OnComponentsLinkClicked.
        /// </summary>
        private ExtendedRichTextBox rtbComponents;
        /// <summary>
        /// Gives the machine group and the version group 50 % of the height each.
        /// </summary>
        private TableLayoutPanel tblMain;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CtlDevelopmentInformation(ICore core)
        {

            ///
            /// This call is required by the Windows.Forms Designer.
            /// 
            InitializeComponent();
            // Assigned after InitializeComponent; it is read only by OnFirstTimeShow and the event
            // handlers, which run later.
            _core = core;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handles the first time show event.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnFirstTimeShow(EventArgs e)
        {
            // Init machine information.
            UpdateMachineInformation();

            // Init version information.
	        var showMtApi = false;
            var showRithmic = false;

            // Build the list with the installed 3rd party components.
            var components = new List<Tuple<string, string>>(BuildComponentsList(showMtApi, showRithmic))
            {
                new Tuple<string, string>("ValbeZa Common Resources", CommonResourcesManager.ResourcesVersionNumber)
            };

            // Step through all components.
            foreach (var component in components)
            {
                // Add the name and the version information.
                rtbComponents.AppendText(component.Item1 + "\t" + component.Item2 + Environment.NewLine);
            }
            // Repaints once, after all lines are appended. With only the charting file on disk the
            // box ends up with two lines: that file name, a tab and its version, then the
            // common-resources name and its version.
            rtbComponents.Refresh();
        }

        /// <summary>
        /// Updates the information.
        /// </summary>
        private void UpdateMachineInformation()
        {
            // Check if this is a logged in system and the file exists.
            if (File.Exists(_core.UserHandler.CurrentUserInformation.KeyFileLocation) == false)
            {
                // Reset the view.
                btnRequestSystemKey.Visible = true;
                // The H value stays visible so it can show the no-key text, while the M and S
                // values are hidden in the next statement.
                lblMachineIdHEading.Visible = lblMachineIdMEading.Visible = lblMachineIdSEading.Visible = false;
                // The counters are hidden with their captions, so no bare zeros stay on screen; their
                // numbers are still reset to the "0" that show() sets.
                lblSwitches.Visible = lblTextControls.Visible = lblListViews.Visible = lblDependentControls.Visible =
                    lblNumSwitches.Visible = lblNumTextControls.Visible = lblNumListViews.Visible = lblNumDependentControls.Visible =
                    lblMachineIdMValue.Visible = lblMachineIdSValue.Visible = false;

                // Set the text of the controls.
                lblMachineIdHValue.Text = CommonResourcesManager.GetString("COM_NO_LKEY_EXISTENT");

                // Update the counter.
                lblNumListViews.Text = lblNumTextControls.Text = lblNumDependentControls.Text = lblNumSwitches.Text = "0";
            }
            else show(true, false);
        }

        /// <summary>
        /// Shows the machine information. 
        /// </summary>
        private void show(bool ShowClientKey, bool ShowServerKey)
        {
            // Update the counter.
            lblNumListViews.Text = lblNumTextControls.Text = lblNumDependentControls.Text = lblNumSwitches.Text = "0";
        }

        /// <summary>
        /// Builds the components list
        /// </summary>
        private IEnumerable<Tuple<string, string>> BuildComponentsList(bool showMtApi, bool showRithmic)
        {
            // Add the interactive chart...
            if (File.Exists(GlobalConstants.InteractiveChartFileName))
            {
                // Get the version info for the interactive chart dll file.
                var version = CommonHelper.GetVersionInfo(GlobalConstants.InteractiveChartFileName);

                // Return the name and version information.
                yield return new Tuple<string, string>(GlobalConstants.InteractiveChartFileName, version);
            }

            // Add the charting.
            if (File.Exists(GlobalConstants.ChartingFileName))
            {
                // Get the version info for the charting dll file.
                var version = CommonHelper.GetVersionInfo(GlobalConstants.ChartingFileName);

                // Return the name and version information.
                yield return new Tuple<string, string>(GlobalConstants.ChartingFileName, version);
            }
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Handles the request call.
        /// </summary>
        private void OnRequestSystemKey(object sender, EventArgs e)
        {
            // Show the user registration control.
            var uURC = new CtlUserRegistrationControl(false, false, true);

            _core.GuiManager.ShowModalContentPane(uURC, false);

            // Runs again after the registration pane so that a key file created there switches the
            // view out of the missing-key state.
            UpdateMachineInformation();
        }

        /// <summary>
        /// Handles the faq web click event.
        /// </summary>
        private void OnLinkLabelFaqLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed support address with the system's default program.
            CommonHelper.OpenUrlWithDefaultProcram("http://www.trading-platform.example/support/knowledge-base/");
        }

        /// <summary>
        /// Handles the web click event.
        /// </summary>
        private void OnLinkLabelWebLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed home-page address with the system's default program.
            CommonHelper.OpenUrlWithDefaultProcram("http://www.trading-platform.example");
        }

        /// <summary>
        /// Handles the system file click event.
        /// </summary>
        private void OnSystemFileButtonClick(object sender, EventArgs e)
        {
            // Open the location of the key file.
            CommonHelper.OpenFileLocation(_core.UserHandler.CurrentUserInformation.KeyFileLocation);
        }

        /// <summary>
        /// Handles the link click event of the components box.
        /// </summary>
        private void OnComponentsLinkClicked(object sender, LinkClickedEventArgs e)
        {
            // LinkText is the text the rich text box recognised as a link, and it is passed on
            // unchanged.
            CommonHelper.OpenUrlWithDefaultProcram(e.LinkText);
        }
        #endregion

        #region Overrides of Control

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing"><value>true</value> To clean up both managed and unmanaged resources. Otherwise, <value>false</value> to clean up only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container before the base class cleans up, and only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblMain = new TableLayoutPanel();
            this.grpMachineInformation = new AlroniaGroupBox();
            this.tblMachineInformation = new TableLayoutPanel();
            this.lblMachineIdHEading = new Label();
            this.lblMachineIdHValue = new Label();
            this.lblMachineIdMEading = new Label();
            this.lblMachineIdMValue = new Label();
            this.lblMachineIdSEading = new Label();
            this.lblMachineIdSValue = new Label();
            this.btnRequestSystemKey = new AlroniaButton();
            this.picLogo = new PictureBox();
            this.tblCounters = new TableLayoutPanel();
            this.lblSwitches = new Label();
            this.lblNumSwitches = new Label();
            this.lblTextControls = new Label();
            this.lblNumTextControls = new Label();
            this.lblListViews = new Label();
            this.lblNumListViews = new Label();
            this.lblDependentControls = new Label();
            this.lblNumDependentControls = new Label();
            this.grpComponents = new AlroniaGroupBox();
            this.tblComponents = new TableLayoutPanel();
            this.lblComponents = new Label();
            this.rtbComponents = new ExtendedRichTextBox();
            this.tblLinks = new TableLayoutPanel();
            this.lblFaq = new Label();
            this.lnkFaq = new AlroniaLinkLabel();
            this.lblWeb = new Label();
            this.lnkWeb = new AlroniaLinkLabel();
            this.btnSystemFile = new AlroniaButton();
            ((ISupportInitialize)(this.picLogo)).BeginInit();
            this.tblMain.SuspendLayout();
            this.grpMachineInformation.SuspendLayout();
            this.tblMachineInformation.SuspendLayout();
            this.tblCounters.SuspendLayout();
            this.grpComponents.SuspendLayout();
            this.tblComponents.SuspendLayout();
            this.tblLinks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 1;
            this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.grpMachineInformation, 0, 0);
            this.tblMain.Controls.Add(this.grpComponents, 0, 1);
            this.tblMain.Dock = DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tblMain.TabIndex = 0;
            // 
            // grpMachineInformation
            // 
            this.grpMachineInformation.Controls.Add(this.tblMachineInformation);
            this.grpMachineInformation.Dock = DockStyle.Fill;
            this.grpMachineInformation.Name = "grpMachineInformation";
            this.grpMachineInformation.TabIndex = 0;
            this.grpMachineInformation.Text = "Machine information";
            // 
            // tblMachineInformation
            // 
            this.tblMachineInformation.ColumnCount = 3;
            this.tblMachineInformation.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblMachineInformation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblMachineInformation.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblMachineInformation.Controls.Add(this.lblMachineIdHEading, 0, 0);
            this.tblMachineInformation.Controls.Add(this.lblMachineIdHValue, 1, 0);
            this.tblMachineInformation.Controls.Add(this.lblMachineIdMEading, 0, 1);
            this.tblMachineInformation.Controls.Add(this.lblMachineIdMValue, 1, 1);
            this.tblMachineInformation.Controls.Add(this.lblMachineIdSEading, 0, 2);
            this.tblMachineInformation.Controls.Add(this.lblMachineIdSValue, 1, 2);
            this.tblMachineInformation.Controls.Add(this.btnRequestSystemKey, 1, 3);
            this.tblMachineInformation.Controls.Add(this.picLogo, 2, 0);
            this.tblMachineInformation.Controls.Add(this.tblCounters, 0, 4);
            this.tblMachineInformation.SetRowSpan(this.picLogo, 4);
            this.tblMachineInformation.SetColumnSpan(this.tblCounters, 3);
            this.tblMachineInformation.Dock = DockStyle.Fill;
            this.tblMachineInformation.Name = "tblMachineInformation";
            this.tblMachineInformation.RowCount = 5;
            this.tblMachineInformation.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMachineInformation.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMachineInformation.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMachineInformation.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblMachineInformation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblMachineInformation.TabIndex = 0;
            // 
            // lblMachineIdHEading
            // 
            this.lblMachineIdHEading.Anchor = AnchorStyles.Left;
            this.lblMachineIdHEading.AutoSize = true;
            this.lblMachineIdHEading.Name = "lblMachineIdHEading";
            this.lblMachineIdHEading.Text = "Machine ID (H):";
            // 
            // lblMachineIdHValue
            // 
            this.lblMachineIdHValue.Anchor = AnchorStyles.Left;
            this.lblMachineIdHValue.AutoSize = true;
            this.lblMachineIdHValue.Name = "lblMachineIdHValue";
            this.lblMachineIdHValue.Text = "-";
            // 
            // lblMachineIdMEading
            // 
            this.lblMachineIdMEading.Anchor = AnchorStyles.Left;
            this.lblMachineIdMEading.AutoSize = true;
            this.lblMachineIdMEading.Name = "lblMachineIdMEading";
            this.lblMachineIdMEading.Text = "Machine ID (M):";
            // 
            // lblMachineIdMValue
            // 
            this.lblMachineIdMValue.Anchor = AnchorStyles.Left;
            this.lblMachineIdMValue.AutoSize = true;
            this.lblMachineIdMValue.Name = "lblMachineIdMValue";
            this.lblMachineIdMValue.Text = "-";
            // 
            // lblMachineIdSEading
            // 
            this.lblMachineIdSEading.Anchor = AnchorStyles.Left;
            this.lblMachineIdSEading.AutoSize = true;
            this.lblMachineIdSEading.Name = "lblMachineIdSEading";
            this.lblMachineIdSEading.Text = "Machine ID (S):";
            // 
            // lblMachineIdSValue
            // 
            this.lblMachineIdSValue.Anchor = AnchorStyles.Left;
            this.lblMachineIdSValue.AutoSize = true;
            this.lblMachineIdSValue.Name = "lblMachineIdSValue";
            this.lblMachineIdSValue.Text = "-";
            // 
            // btnRequestSystemKey
            // 
            this.btnRequestSystemKey.Anchor = AnchorStyles.Left;
            this.btnRequestSystemKey.Name = "btnRequestSystemKey";
            this.btnRequestSystemKey.Size = new Size(160, 26);
            this.btnRequestSystemKey.TabIndex = 0;
            this.btnRequestSystemKey.Text = "Request system key";
            this.btnRequestSystemKey.Visible = false;
            this.btnRequestSystemKey.Click += new EventHandler(this.OnRequestSystemKey);
            // 
            // picLogo
            // 
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new Size(96, 96);
            this.picLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // tblCounters
            // 
            this.tblCounters.ColumnCount = 2;
            this.tblCounters.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblCounters.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblCounters.Controls.Add(this.lblSwitches, 0, 0);
            this.tblCounters.Controls.Add(this.lblNumSwitches, 1, 0);
            this.tblCounters.Controls.Add(this.lblTextControls, 0, 1);
            this.tblCounters.Controls.Add(this.lblNumTextControls, 1, 1);
            this.tblCounters.Controls.Add(this.lblListViews, 0, 2);
            this.tblCounters.Controls.Add(this.lblNumListViews, 1, 2);
            this.tblCounters.Controls.Add(this.lblDependentControls, 0, 3);
            this.tblCounters.Controls.Add(this.lblNumDependentControls, 1, 3);
            this.tblCounters.Dock = DockStyle.Fill;
            this.tblCounters.Name = "tblCounters";
            this.tblCounters.RowCount = 4;
            this.tblCounters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblCounters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblCounters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblCounters.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblCounters.TabIndex = 1;
            // 
            // lblSwitches
            // 
            this.lblSwitches.Anchor = AnchorStyles.Left;
            this.lblSwitches.AutoSize = true;
            this.lblSwitches.Name = "lblSwitches";
            this.lblSwitches.Text = "Switches:";
            // 
            // lblNumSwitches
            // 
            this.lblNumSwitches.Anchor = AnchorStyles.Left;
            this.lblNumSwitches.AutoSize = true;
            this.lblNumSwitches.Name = "lblNumSwitches";
            this.lblNumSwitches.Text = "0";
            // 
            // lblTextControls
            // 
            this.lblTextControls.Anchor = AnchorStyles.Left;
            this.lblTextControls.AutoSize = true;
            this.lblTextControls.Name = "lblTextControls";
            this.lblTextControls.Text = "Text controls:";
            // 
            // lblNumTextControls
            // 
            this.lblNumTextControls.Anchor = AnchorStyles.Left;
            this.lblNumTextControls.AutoSize = true;
            this.lblNumTextControls.Name = "lblNumTextControls";
            this.lblNumTextControls.Text = "0";
            // 
            // lblListViews
            // 
            this.lblListViews.Anchor = AnchorStyles.Left;
            this.lblListViews.AutoSize = true;
            this.lblListViews.Name = "lblListViews";
            this.lblListViews.Text = "List views:";
            // 
            // lblNumListViews
            // 
            this.lblNumListViews.Anchor = AnchorStyles.Left;
            this.lblNumListViews.AutoSize = true;
            this.lblNumListViews.Name = "lblNumListViews";
            this.lblNumListViews.Text = "0";
            // 
            // lblDependentControls
            // 
            this.lblDependentControls.Anchor = AnchorStyles.Left;
            this.lblDependentControls.AutoSize = true;
            this.lblDependentControls.Name = "lblDependentControls";
            this.lblDependentControls.Text = "Dependent controls:";
            // 
            // lblNumDependentControls
            // 
            this.lblNumDependentControls.Anchor = AnchorStyles.Left;
            this.lblNumDependentControls.AutoSize = true;
            this.lblNumDependentControls.Name = "lblNumDependentControls";
            this.lblNumDependentControls.Text = "0";
            // 
            // grpComponents
            // 
            this.grpComponents.Controls.Add(this.tblComponents);
            this.grpComponents.Dock = DockStyle.Fill;
            this.grpComponents.Name = "grpComponents";
            this.grpComponents.TabIndex = 1;
            this.grpComponents.Text = "Version information";
            // 
            // tblComponents
            // 
            this.tblComponents.ColumnCount = 1;
            this.tblComponents.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblComponents.Controls.Add(this.lblComponents, 0, 0);
            this.tblComponents.Controls.Add(this.rtbComponents, 0, 1);
            this.tblComponents.Controls.Add(this.tblLinks, 0, 2);
            this.tblComponents.Dock = DockStyle.Fill;
            this.tblComponents.Name = "tblComponents";
            this.tblComponents.RowCount = 3;
            this.tblComponents.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblComponents.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblComponents.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblComponents.TabIndex = 0;
            // 
            // lblComponents
            // 
            this.lblComponents.Anchor = AnchorStyles.Left;
            this.lblComponents.AutoSize = true;
            this.lblComponents.Name = "lblComponents";
            this.lblComponents.Text = "Installed components:";
            // 
            // rtbComponents
            // 
            this.rtbComponents.Dock = DockStyle.Fill;
            this.rtbComponents.Name = "rtbComponents";
            this.rtbComponents.ReadOnly = true;
            this.rtbComponents.TabIndex = 0;
            this.rtbComponents.Text = "";
            this.rtbComponents.LinkClicked += new LinkClickedEventHandler(this.OnComponentsLinkClicked);
            // 
            // tblLinks
            // 
            this.tblLinks.ColumnCount = 3;
            this.tblLinks.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblLinks.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblLinks.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tblLinks.Controls.Add(this.lblFaq, 0, 0);
            this.tblLinks.Controls.Add(this.lnkFaq, 1, 0);
            this.tblLinks.Controls.Add(this.lblWeb, 0, 1);
            this.tblLinks.Controls.Add(this.lnkWeb, 1, 1);
            this.tblLinks.Controls.Add(this.btnSystemFile, 2, 0);
            this.tblLinks.SetRowSpan(this.btnSystemFile, 2);
            this.tblLinks.Dock = DockStyle.Fill;
            this.tblLinks.AutoSize = true;
            this.tblLinks.Name = "tblLinks";
            this.tblLinks.RowCount = 2;
            this.tblLinks.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblLinks.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tblLinks.TabIndex = 1;
            // 
            // lblFaq
            // 
            this.lblFaq.Anchor = AnchorStyles.Left;
            this.lblFaq.AutoSize = true;
            this.lblFaq.Name = "lblFaq";
            this.lblFaq.Text = "FAQ:";
            // 
            // lnkFaq
            // 
            this.lnkFaq.Anchor = AnchorStyles.Left;
            this.lnkFaq.AutoSize = true;
            this.lnkFaq.Name = "lnkFaq";
            this.lnkFaq.TabIndex = 0;
            this.lnkFaq.TabStop = true;
            this.lnkFaq.Text = "Knowledge base";
            this.lnkFaq.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelFaqLinkClicked);
            // 
            // lblWeb
            // 
            this.lblWeb.Anchor = AnchorStyles.Left;
            this.lblWeb.AutoSize = true;
            this.lblWeb.Name = "lblWeb";
            this.lblWeb.Text = "Website:";
            // 
            // lnkWeb
            // 
            this.lnkWeb.Anchor = AnchorStyles.Left;
            this.lnkWeb.AutoSize = true;
            this.lnkWeb.Name = "lnkWeb";
            this.lnkWeb.TabIndex = 1;
            this.lnkWeb.TabStop = true;
            this.lnkWeb.Text = "Homepage";
            this.lnkWeb.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelWebLinkClicked);
            // 
            // btnSystemFile
            // 
            this.btnSystemFile.Anchor = AnchorStyles.Right;
            this.btnSystemFile.Name = "btnSystemFile";
            this.btnSystemFile.Size = new Size(130, 26);
            this.btnSystemFile.TabIndex = 2;
            this.btnSystemFile.Text = "Show key file";
            this.btnSystemFile.Click += new EventHandler(this.OnSystemFileButtonClick);
            // 
            // CtlDevelopmentInformation
            // 
            this.Controls.Add(this.tblMain);
            this.Name = "CtlDevelopmentInformation";
            this.Size = new Size(560, 520);
            ((ISupportInitialize)(this.picLogo)).EndInit();
            this.tblLinks.ResumeLayout(false);
            this.tblLinks.PerformLayout();
            this.tblComponents.ResumeLayout(false);
            this.tblComponents.PerformLayout();
            this.grpComponents.ResumeLayout(false);
            this.tblCounters.ResumeLayout(false);
            this.tblCounters.PerformLayout();
            this.tblMachineInformation.ResumeLayout(false);
            this.tblMachineInformation.PerformLayout();
            this.grpMachineInformation.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
