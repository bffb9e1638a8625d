/*
 * Lists installed packages in a grid and checks each one's configured update URL for a newer setup
 * archive. The constructor adds one row per package and wires the Check Now button and grid link
 * clicks. CheckNowClicked awaits CheckForUpdates, which downloads each package's UpdateUrl page
 * and flags the package when the first ".ZIP" fragment names a different file than the URL does.
 * Flagged rows get the URL as a download link; the rest read "No updates available". Two commands
 * route to HandleUpdate, and rows are mapped back to _packages by FullName, so the first package
 * with a given name wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Utils;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Core.Packages.Controls
{
    internal class CtlUpdatePackages : AlroniaBaseUserControl
    {
        private readonly PackageManager _manager;
        /// <summary>
        /// Package and configuration pairs shown in the grid; CheckNowClicked and HandleUpdate both
        /// look rows up here by FullName.
        /// </summary>
        private readonly List<Pair<IPackage, ValbeZaPackageConfiguration>> _packages;

        public CtlUpdatePackages(PackageManager manager, List<Pair<IPackage,ValbeZaPackageConfiguration>> packages)
        {
            _manager = manager;
            _packages = packages;

            InitializeComponent();

            foreach (var item in _packages)
                gridPackages.Rows.Add(item.First.FullName, item.First.Version);

            btnCheckNow.Click += CheckNowClicked;
            gridPackages.CellContentClick += GridCellContentClick;
        }

        /// <summary>
        /// With import false, opens the current row's download link; with import true, installs
        /// every selected row's package.
        /// </summary>
        private void HandleUpdate(bool import)
        {
            var cell = GetSelectedDownloadCell();

            if (!import)
            {
                // The cell is null when there is no current row, and its value stays null until
                // Check Now has run.
                if (cell == null || cell.Value == null || cell.Value.ToString() == "No updates available")
                {
                    MessageBox.Show(
                        "Sorry, updates for this package are not available at the moment. You can try again in about 48 "
                        + "hours or contact us to lighten our load by yourself.");
                }
                else
                {
                    // The cell holds the UpdateUrl written by CheckNowClicked, opened through the
                    // shell.
                    var url = GetSelectedDownloadUrl();
                    Process.Start(url.AbsoluteUri);
                }

                return;
            }

            progressBar.Show();

            // Selection is cell-based, so two selected cells in one row would name that row twice;
            // Distinct leaves one entry per row.
            var rows = gridPackages.SelectedCells
                .Cast<DataGridViewCell>()
                .Select(x => x.OwningRow)
                .Distinct()
                .ToList();

            foreach (var row in rows)
            {
                var pid = (string) row.Cells[colPackageName.Index].Value;

                // The second argument to InstallUpdate is true only when the grid holds exactly
                // one row.
                if (_packages.FirstOrDefault(x => x.First.FullName == pid) is Pair<IPackage, ValbeZaPackageConfiguration> pair)
                    _manager.InstallUpdate(pair, gridPackages.Rows.Count == 1);
            }

            progressBar.Hide();
        }

        /// <summary>
        /// Leaves cancel untouched, so this control never blocks closing.
        /// </summary>
        public override void OnClosing(ref bool cancel)
        {
        }

        private async void CheckNowClicked(object sender, EventArgs e)
        {
            // The first toggle disables the control while the check is awaited; the second one
            // re-enables it afterwards.
            Enabled = !Enabled;

            var updates = await CheckForUpdates();

            foreach (DataGridViewRow row in gridPackages.Rows)
            {
                var name = (string) row.Cells[colPackageName.Index].Value;

                // Every row was added from _packages in the constructor, so First finds a match
                // for each row.
                var pair = _packages.First(x => x.First.FullName == name);
                var data = pair.First;

                row.Cells[colInstalledVersion.Index].Value = data.Version;

                // updates holds FileName values, while rows are keyed by FullName.
                if (!updates.Contains(data.FileName))
                {
                    row.Cells[colDownload.Index].Value = "No updates available";
                    continue;
                }

                // Shows the installed Version with a suffix, e.g. "1.2" becomes "1.2 (Update
                // available)".
                row.Cells[colLatestVersion.Index].Value = string.Format("{0} (Update available)", data.Version);

                // GridCellContentClick and HandleUpdate later open this value as the download
                // link.
                row.Cells[colDownload.Index].Value = pair.Second.UpdateUrl;
            }

            Enabled = !Enabled;
        }

        /// <summary>
        /// Packages are checked one after another, each awaiting its own download before the next
        /// starts.
        /// </summary>
        private async Task<List<string>> CheckForUpdates()
        {
            var updates = new List<string>();

            foreach (var pair in _packages)
            {
                var setup = await GetLatestSetupFile(pair);

                // Only the part after the last slash is compared. If the page lists Pkg-2.0.ZIP
                // and UpdateUrl ends in Pkg-1.0.ZIP, the package is flagged; with no .ZIP fragment
                // it is not.
                if (setup != null && Path.GetFileName(setup) != Path.GetFileName(pair.Second.UpdateUrl))
                    updates.Add(pair.First.FileName);
            }

            return updates;
        }

        private static async Task<string> GetLatestSetupFile(Pair<IPackage, ValbeZaPackageConfiguration> pair)
        {
            using (var web = new WebClient())
            {
                var file = await web.DownloadStringTaskAsync(pair.Second.UpdateUrl);

                // Cuts the page text at every "href" and every quote-bracket, then takes the first
                // piece containing ".ZIP". The check is case-sensitive, and the method returns
                // null when no piece matches.
                return file.Split(new [] {"href", "\">" }, StringSplitOptions.RemoveEmptyEntries)
                    .FirstOrDefault(x => x.Contains(".ZIP"));
            }
        }

        private void ImportCommandExecuted(object sender, CommandEventArgs e) =>
            HandleUpdate(true);

        void OpenDownloadCommandExecuted(object sender, EventArgs e) => HandleUpdate(false);

        void GridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) and clicks outside the Download column are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != colDownload.Index)
                return;

            var link = gridPackages.Rows[e.RowIndex].Cells[colDownload.Index];

            if (link.Value == null || link.Value.ToString() == "No updates available")
                return;

            Process.Start(link.Value.ToString());
        }

        System.Uri GetSelectedDownloadUrl()
        {
            return new Uri(GetSelectedDownloadCell().Value.ToString());
        }

        System.Windows.Forms.DataGridViewCell GetSelectedDownloadCell()
        {
            // Null when the grid has no current row, which HandleUpdate treats the same as having
            // no update.
            if (gridPackages.CurrentRow == null)
                return null;

            return gridPackages.CurrentRow.Cells[colDownload.Index];
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar = new Nevron.UI.WinForm.Controls.NProgressBar();
            this.btnCheckNow = new Nevron.UI.WinForm.Controls.NButton();
            this.lblLastUpdated = new System.Windows.Forms.Label();
            this.gridPackages = new ValbeZa.Controls.AlroniaDataGridView();
            this.colPackageName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInstalledVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLatestVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDownload = new System.Windows.Forms.DataGridViewLinkColumn();
            this.chkAutoCheck = new ValbeZa.Controls.AlroniaOptionButton();
            this.cmdImport = new Nevron.UI.WinForm.Controls.NCommand(this.components);
            this.cmdOpenDownload = new Nevron.UI.WinForm.Controls.NCommand(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridPackages)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Alignment = Nevron.Drawing.ContentAlignment.MiddleLeft;
            this.progressBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.BackgroundStyle.FillStyle.AlternateFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(137)))), ((int)(((byte)(214)))), ((int)(((byte)(255)))));
            this.progressBar.BackgroundStyle.FillStyle.FillMode = Nevron.Drawing.ImageFillMode.DiagonalDownRightBlue;
            this.progressBar.BackgroundStyle.FillStyle.FillSwatch.FillColor = System.Drawing.Color.White;
            this.progressBar.BackgroundStyle.FillStyle.FillSwatch.FillStyle = Nevron.Drawing.FillStyle.Solid;
            this.progressBar.BackgroundStyle.FillStyle.IsEnabled = false;
            this.progressBar.BackgroundStyle.LineStyle.Color = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(137)))), ((int)(((byte)(214)))), ((int)(((byte)(255)))));
            this.progressBar.BackgroundStyle.ShadowStyle.IsEnabled = false;
            this.progressBar.BorderSides = Nevron.Drawing.SideFlags.Bottom;
            this.progressBar.BorderStyle = Nevron.UI.WinForm.Controls.NBorderStyle.Solid;
            this.progressBar.BorderWidth = 1;
            this.progressBar.ForeColor = System.Drawing.Color.White;
            this.progressBar.ForeColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.progressBar.Location = new System.Drawing.Point(0, 715);
            this.progressBar.Name = "progressBar";
            this.progressBar.ProgressDecimalDigits = 0;
            this.progressBar.RenderTextOutline = true;
            this.progressBar.ShowProgressText = true;
            this.progressBar.Size = new System.Drawing.Size(989, 27);
            this.progressBar.TabIndex = 34;
            this.progressBar.TextOutlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.progressBar.TransparentInFilledPart = true;
            // 
            // btnCheckNow
            // 
            this.btnCheckNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckNow.BackColor = System.Drawing.Color.White;
            this.btnCheckNow.ButtonStyle = Nevron.UI.WinForm.Controls.ButtonStyle.Flat;
            this.btnCheckNow.ContentPadding = new Nevron.Drawing.Margins(15, 7, 15, 7);
            this.btnCheckNow.Location = new System.Drawing.Point(870, 25);
            this.btnCheckNow.Name = "btnCheckNow";
            this.btnCheckNow.PseudoClasses = ((Nevron.UI.WinForm.Controls.PseudoClasses)(((Nevron.UI.WinForm.Controls.PseudoClasses.Default | Nevron.UI.WinForm.Controls.PseudoClasses.Hover) 
            | Nevron.UI.WinForm.Controls.PseudoClasses.Pressed)));
            this.btnCheckNow.ShowFocusRectangle = true;
            this.btnCheckNow.Size = new System.Drawing.Size(92, 25);
            this.btnCheckNow.TabIndex = 35;
            this.btnCheckNow.Text = "Check Now";
            this.btnCheckNow.TextLayout.StringFormat.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCheckNow.TextLayout.StringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCheckNow.TextLayout.StringFormat.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.btnCheckNow.ThreeState = false;
            // 
            // lblLastUpdated
            // 
            this.lblLastUpdated.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLastUpdated.AutoSize = true;
            this.lblLastUpdated.BackColor = System.Drawing.Color.Transparent;
            this.lblLastUpdated.Location = new System.Drawing.Point(773, 30);
            this.lblLastUpdated.Name = "lblLastUpdated";
            this.lblLastUpdated.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLastUpdated.Size = new System.Drawing.Size(80, 13);
            this.lblLastUpdated.TabIndex = 36;
            this.lblLastUpdated.Text = "Last updated:";
            // 
            // gridPackages
            // 
            this.gridPackages.AllowUserToAddRows = false;
            this.gridPackages.AllowUserToDeleteRows = false;
            this.gridPackages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPackages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPackages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPackages.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridPackages.AdvancedColumnHeadersBorderStyle.All = System.Windows.Forms.DataGridViewAdvancedCellBorderStyle.None;
            this.gridPackages.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridPackages.ColumnHeadersDefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 13);
            this.gridPackages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridPackages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPackageName,
            this.colInstalledVersion,
            this.colLatestVersion,
            this.colDownload});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridPackages.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridPackages.EnableHeadersVisualStyles = false;
            this.gridPackages.Location = new System.Drawing.Point(0, 58);
            this.gridPackages.Name = "gridPackages";
            this.gridPackages.RowHeadersVisible = false;
            this.gridPackages.SectionPadding = new System.Windows.Forms.Padding(0);
            this.gridPackages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridPackages.ShowCellToolTips = false;
            this.gridPackages.ShowEditingIcon = false;
            this.gridPackages.Size = new System.Drawing.Size(989, 625);
            this.gridPackages.TabIndex = 37;
            // 
            // colPackageName
            // 
            this.colPackageName.FillWeight = 567.5879F;
            this.colPackageName.HeaderText = "Package Name";
            this.colPackageName.MinimumWidth = 300;
            this.colPackageName.Name = "colPackageName";
            this.colPackageName.ReadOnly = true;
            // 
            // colInstalledVersion
            // 
            this.colInstalledVersion.FillWeight = 180.3349F;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colInstalledVersion.DefaultCellStyle = dataGridViewCellStyle2;
            this.colInstalledVersion.HeaderText = "Installed Version";
            this.colInstalledVersion.MinimumWidth = 100;
            this.colInstalledVersion.Name = "colInstalledVersion";
            this.colInstalledVersion.ReadOnly = true;
            // 
            // colLatestVersion
            // 
            this.colLatestVersion.HeaderText = "Latest Available Version";
            this.colLatestVersion.MinimumWidth = 100;
            this.colLatestVersion.Name = "colLatestVersion";
            this.colLatestVersion.ReadOnly = true;
            // 
            // colDownload
            // 
            this.colDownload.HeaderText = "Download";
            this.colDownload.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.colDownload.LinkColor = System.Drawing.Color.Blue;
            this.colDownload.Name = "colDownload";
            this.colDownload.ReadOnly = true;
            this.colDownload.TrackVisitedState = true;
            // 
            // chkAutoCheck
            // 
            this.chkAutoCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoCheck.AutoSize = true;
            this.chkAutoCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkAutoCheck.CommandName = "qCyusRyFlCByyfWK4b";
            this.chkAutoCheck.Location = new System.Drawing.Point(10, 721);
            this.chkAutoCheck.Name = "chkAutoCheck";
            this.chkAutoCheck.Size = new System.Drawing.Size(218, 17);
            this.chkAutoCheck.TabIndex = 38;
            this.chkAutoCheck.Text = "Check for updates automatically.";
            this.chkAutoCheck.UseVisualStyleBackColor = true;
            // 
            // cmdImport
            // 
            this.cmdImport.Description = "Imports the selected packages";
            this.cmdImport.Executed += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.ImportCommandExecuted);
            // 
            // cmdOpenDownload
            // 
            this.cmdOpenDownload.Description = "Opens the download page for this update";
            this.cmdOpenDownload.Executed += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.OpenDownloadCommandExecuted);
            // 
            // CtlUpdatePackages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chkAutoCheck);
            this.Controls.Add(this.gridPackages);
            this.Controls.Add(this.lblLastUpdated);
            this.Controls.Add(this.btnCheckNow);
            this.Controls.Add(this.progressBar);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CtlUpdatePackages";
            this.Size = new System.Drawing.Size(989, 740);
            ((System.ComponentModel.ISupportInitialize)(this.gridPackages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Additional Declarations
        private System.ComponentModel.IContainer components;
        private NProgressBar progressBar;
        private NButton btnCheckNow;
        private System.Windows.Forms.Label lblLastUpdated;
        private ValbeZa.Controls.AlroniaDataGridView gridPackages;
        private Nevron.UI.WinForm.Controls.NCommand cmdImport;
        private Nevron.UI.WinForm.Controls.NCommand cmdOpenDownload;
        private ValbeZa.Controls.AlroniaOptionButton chkAutoCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPackageName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInstalledVersion;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLatestVersion;
        private System.Windows.Forms.DataGridViewLinkColumn colDownload;
        #endregion
    }
}
