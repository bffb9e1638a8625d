/*
 * A Windows Forms dialog that shows and edits two registry-backed settings, the profile path and
 * the server location, and offers buttons to back up the profile and to clear indicator
 * configurations. OnLoad fills both text boxes from Globals. The Browse buttons only change the
 * text in a box; nothing is saved until a Change button checks that the folder exists and writes
 * it. A profile change either writes the path directly or, when configuration files exist, first
 * asks for confirmation and relocates them. A server change writes an ini file, then the registry
 * key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Configurator
{
    public class MainWnd : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblProfilePath;
        private Label lblServerLocation;
        private TextBox txtProfilePath;
        private TextBox txtServerLocation;
        private Button btnBrowse;
        private Button btnChange;
        private Button btnBrowse2;
        private Button btnChange2;
        private Button btnBackup;
        private Button btnClearIndicators;

        public MainWnd()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event, so any Load subscribers run before the boxes
            // are filled.
            base.OnLoad(e);

            // load the current one
            txtProfilePath.Text = GetSafeRootPath();
            // Unlike the profile box, this shows the stored registry value as is, with no
            // separator appended.
            txtServerLocation.Text = GetServerPath();
        }

        /// <summary>
        /// Always appends the platform's separator, so the profile box ends in one even when the root
        /// path is empty.
        /// </summary>
        private string GetSafeRootPath()
        {
            return Globals.RootPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Stores the path exactly as typed. Callers then refill the box from Globals.RootPath, so
        /// it shows what Globals reports rather than the typed text.
        /// </summary>
        private void SetProfilePath(string path)
        {
            Globals.SafeSetInRegistry(Globals.REGKEY_PATH, path);
        }

        private string GetServerPath()
        {
            return Globals.SafeGetFromRegistry(Globals.REGKEY_SERVER);
        }

        private void SetServerPath(string path)
        {
            Globals.SafeSetInRegistry(Globals.REGKEY_SERVER, path);
        }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string initialPath = txtProfilePath.Text;
            // Empty or mistyped text falls back to the current root. The separator-terminated text
            // that OnLoad puts in the box still passes this check when the folder exists.
            initialPath = Directory.Exists(initialPath) ? initialPath : Globals.RootPath;

            string selectedPath = BrowseForFolder(initialPath);
            // A null result means the dialog was cancelled, so the box keeps its text.
            if (selectedPath != null)
            {
                this.txtProfilePath.Text = selectedPath;
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            string path = this.txtProfilePath.Text;

            // check if exists
            if (!Directory.Exists(path))
            {
                MessageBox.Show("The Profile Path you entered does not exist, please correct!",
                                "ValbeZa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);

                return;
            }

            // With no configuration files there is nothing to move, so the path is stored without
            // asking for confirmation.
            if (!ConfigurationUtil.HasConfigFiles)
            {
                this.WriteLegacyProfilePath(path);
                return;
            }

            // Any answer other than Yes returns before anything is moved or written.
            if (MessageBox.Show(
                    $"In order to change the profile path the profile StrategyConfiguration.aqc will be moved to {ConfigurationUtil.PERSISTENT_CONFIG_PATH}. {Environment.NewLine}Furthermore also the {Globals.PROF_IND_EXPORT_FILE}, {Globals.PROF_STR_EXPORT_FILE} and {Globals.PROF_APP_EXPORT_FILE} files will be persisted in the new location." +
                    $"{Environment.NewLine}Do you wish to proceed with the profile path change?",
                    "ValbeZa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The registry is written only after relocation succeeds. If the move fails, the
            // stored path is left unchanged.
            if (!ConfigurationUtil.TryRelocatingConfiguration(path))
            {
                MessageBox.Show("Profile Path could not be changed.", "ValbeZa", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                // put it as is
                this.SetProfilePath(path);

                // load the current one
                txtProfilePath.Text = GetSafeRootPath();

                MessageBox.Show($"Profile Path changed. Don't forget to start the userspace service again.",
                    "ValbeZa", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnChange2_Click(object sender, EventArgs e)
        {
            var path = this.txtServerLocation.Text;

            // check if exists
            if (!Directory.Exists(path))
            {
                MessageBox.Show("The Server Path you entered does not exist, please correct!",
                                "ValbeZa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);

                return;
            }

            // The ini file is written before the registry key. If writing the ini throws, the key
            // is not changed. If the key write throws, the ini file has already been written.
            try
            {
                // write the .ini file for the server
                Globals.WriteIni(Globals.GetServerIniPath(path));

                // write reg key to default resp. custom server path
                SetServerPath(path);

                MessageBox.Show(
                    "The server path has been updated. Please restart the iB service for your changes to take effect.",
                                    "ValbeZa",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            catch (System.Exception)
            {
                MessageBox.Show("The server location could not be updated. Please try again as administrator.",
                                "ValbeZa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
            }
        }

        private void btnBrowse_Click2(object sender, EventArgs e)
        {
            var initialPath = txtServerLocation.Text;
            // With no usable folder in the box, browsing starts at the drive root.
            initialPath = Directory.Exists(initialPath) ? initialPath : @"C:\";

            string selectedPath = BrowseForFolder(initialPath);
            if (selectedPath != null)
            {
                this.txtServerLocation.Text = selectedPath;
            }
        }

        /// <summary>
        /// Both Browse buttons use this helper. It returns null on cancel, and the using block
        /// disposes the dialog on either outcome.
        /// </summary>
        private string BrowseForFolder(string initialPath)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = initialPath;

                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }

        private void btnBackup_Click(object sender, EventArgs e)
        {
            // A false result is reported as a missing profile, and no other cause is
            // distinguished.
            if (!ConfigurationUtil.Backup())
            {
                MessageBox.Show("Profile does not exise, backup aborted!",
                                "ValbeZa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Backup created.",
                                "ValbeZa",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clears the indicators folder under both the user and the default data directory. Each
        /// folder is deleted only if it exists.
        /// </summary>
        private void btnClearIndicators_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to clear all indicator configurations?",
                                "ValbeZa",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // delete all indicators
            if (Directory.Exists(Globals.UserDataDir + Globals.INDICATORS + Path.DirectorySeparatorChar))
                ValbeZa.API.IOHelper.DeleteDirectory(Globals.UserDataDir + Globals.INDICATORS + Path.DirectorySeparatorChar, false);

            if (Directory.Exists(Globals.DefaultDataDir + Globals.INDICATORS + Path.DirectorySeparatorChar))
                ValbeZa.API.IOHelper.DeleteDirectory(Globals.DefaultDataDir + Globals.INDICATORS + Path.DirectorySeparatorChar, false);


            // This message appears after confirmation even when neither folder existed.
            MessageBox.Show("Indicator configurations cleared successfully!",
                            "ValbeZa",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        /// <summary>
        /// Used when there are no configuration files to relocate. It stores the path, then
        /// refreshes the box from Globals as the relocation branch does.
        /// </summary>
        private void WriteLegacyProfilePath(string path)
        {
            SetProfilePath(path);

            // load the current one
            txtProfilePath.Text = GetSafeRootPath();

            MessageBox.Show("Profile Path changed - don't forget to start the userspace service again.",
                            "ValbeZa",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        /// <summary>
        /// The base call runs whether or not disposing is true. The components container is
        /// disposed only when disposing and only if it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. The Profile Path and Server Location rows each hold a label,
        /// a box, a Browse button and a Change button. Backup and Clear Indicators sit in a row
        /// below. The Click handlers are attached here, so renaming a handler means updating this
        /// method. The form is a fixed dialog with maximizing disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProfilePath = new System.Windows.Forms.Label();
            this.lblServerLocation = new System.Windows.Forms.Label();
            this.txtProfilePath = new System.Windows.Forms.TextBox();
            this.txtServerLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnBrowse2 = new System.Windows.Forms.Button();
            this.btnChange2 = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnClearIndicators = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProfilePath
            // 
            this.lblProfilePath.AutoSize = true;
            this.lblProfilePath.Location = new System.Drawing.Point(12, 15);
            this.lblProfilePath.Name = "lblProfilePath";
            this.lblProfilePath.Size = new System.Drawing.Size(65, 13);
            this.lblProfilePath.TabIndex = 0;
            this.lblProfilePath.Text = "Profile Path:";
            // 
            // txtProfilePath
            // 
            this.txtProfilePath.Location = new System.Drawing.Point(110, 12);
            this.txtProfilePath.Name = "txtProfilePath";
            this.txtProfilePath.Size = new System.Drawing.Size(300, 20);
            this.txtProfilePath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(416, 10);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(452, 10);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(75, 23);
            this.btnChange.TabIndex = 3;
            this.btnChange.Text = "Change";
            this.btnChange.UseVisualStyleBackColor = true;
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // lblServerLocation
            // 
            this.lblServerLocation.AutoSize = true;
            this.lblServerLocation.Location = new System.Drawing.Point(12, 44);
            this.lblServerLocation.Name = "lblServerLocation";
            this.lblServerLocation.Size = new System.Drawing.Size(85, 13);
            this.lblServerLocation.TabIndex = 4;
            this.lblServerLocation.Text = "Server Location:";
            // 
            // txtServerLocation
            // 
            this.txtServerLocation.Location = new System.Drawing.Point(110, 41);
            this.txtServerLocation.Name = "txtServerLocation";
            this.txtServerLocation.Size = new System.Drawing.Size(300, 20);
            this.txtServerLocation.TabIndex = 5;
            // 
            // btnBrowse2
            // 
            this.btnBrowse2.Location = new System.Drawing.Point(416, 39);
            this.btnBrowse2.Name = "btnBrowse2";
            this.btnBrowse2.Size = new System.Drawing.Size(30, 23);
            this.btnBrowse2.TabIndex = 6;
            this.btnBrowse2.Text = "...";
            this.btnBrowse2.UseVisualStyleBackColor = true;
            this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse_Click2);
            // 
            // btnChange2
            // 
            this.btnChange2.Location = new System.Drawing.Point(452, 39);
            this.btnChange2.Name = "btnChange2";
            this.btnChange2.Size = new System.Drawing.Size(75, 23);
            this.btnChange2.TabIndex = 7;
            this.btnChange2.Text = "Change";
            this.btnChange2.UseVisualStyleBackColor = true;
            this.btnChange2.Click += new System.EventHandler(this.btnChange2_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.Location = new System.Drawing.Point(12, 80);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(120, 23);
            this.btnBackup.TabIndex = 8;
            this.btnBackup.Text = "Backup";
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnClearIndicators
            // 
            this.btnClearIndicators.Location = new System.Drawing.Point(138, 80);
            this.btnClearIndicators.Name = "btnClearIndicators";
            this.btnClearIndicators.Size = new System.Drawing.Size(120, 23);
            this.btnClearIndicators.TabIndex = 9;
            this.btnClearIndicators.Text = "Clear Indicators";
            this.btnClearIndicators.UseVisualStyleBackColor = true;
            this.btnClearIndicators.Click += new System.EventHandler(this.btnClearIndicators_Click);
            // 
            // MainWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 118);
            this.Controls.Add(this.btnClearIndicators);
            this.Controls.Add(this.btnBackup);
            this.Controls.Add(this.btnChange2);
            this.Controls.Add(this.btnBrowse2);
            this.Controls.Add(this.txtServerLocation);
            this.Controls.Add(this.lblServerLocation);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtProfilePath);
            this.Controls.Add(this.lblProfilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ValbeZa Configurator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
