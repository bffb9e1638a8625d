/*
 * Downloads one URI into a fresh temporary file with a WebClient, shows progress, and closes the
 * hosting form with a result. DownloadFile stores the path in TempFilePath and starts the
 * asynchronous download. Progress events move the bar, and the completion event sets the form's
 * DialogResult to OK, or to Abort on error. The Cancel button and the core's ClosingComponents
 * event both go through CancelDownloadFile. A cancelled download deletes its partial file when it
 * completes, and _isClosed, set on closing, stops later updates to the form.
 */
using System;
using System.Net;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;

using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// A file downloader that downloads a file and saves it to the temp directory.
    /// </summary>
    public class CtrFileDownloader : AlroniaBaseUserControl
    {
        private readonly WebClient _webClient;

        private bool _isClosed;
        private bool _isOriginExplicit;
        private string _description;

        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NProgressBar progressBar;
        private Nevron.UI.WinForm.Controls.NButton buttonCancel;
        private System.Windows.Forms.Label descriptionLabel;
        private Nevron.UI.WinForm.Controls.NButton buttonClose;
        private System.Windows.Forms.Label viewLogLinkLabel;

        /// <summary>
        /// Gets or sets the text of the description label.
        /// </summary>
        public string Description {
            get { return _description; }
            set {
                // The value is stored even before the handle exists, and OnDownloaderLoad then
                // copies it into the label.
                _description = value;
                if (this.IsHandleCreated)
                     this.AccessorForOtherControl(descriptionLabel, ()=> descriptionLabel.Text = _description);
            }
        }

        /// <summary>
        /// Gets the temp file path. Returns null if the file was not downloaded via <see cref="CtrFileDownloader.DownloadFile"/>
        /// </summary>
        public string TempFilePath { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtrFileDownloader" /> class.
        /// </summary>
        public CtrFileDownloader()
        {
            _webClient = new WebClient();

            InitializeComponent();
        }

        private void UpdateDescriptionLabel()
        {
            if (_description != null)
                descriptionLabel.Text = _description;
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // After closing, no more progress updates are queued.
            if (_isClosed)
                return;

            // The update waits for the bar's creation through AccessorForOtherControl, and any
            // error while setting the bar is handed to AlroniaException.Throw.
            this.AccessorForOtherControl(progressBar, () =>
            {
                // It may happened, that the progress bar is too small to display it
                // So we did a try / catch
                try
                {
                    progressBar.Value = e.ProgressPercentage;
                    progressBar.Invalidate();
                }
                catch(Exception ex)
                {
                    AlroniaException.Throw(ex, Core.Instance);
                }
            }, ControlAccessRule.WaitOnControlCreation);
        }

        private void OnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Cancellation is handled before the _isClosed check, so the partial file is removed
            // even after the control was closed.
            if (e.Cancelled)
            {
                // The client has released the file by now, so the partial file can be removed.
                if (!string.IsNullOrEmpty(TempFilePath) && System.IO.File.Exists(TempFilePath))
                    System.IO.File.Delete(TempFilePath);
                return;
            }

            if (_isClosed)
                return;

            var form = FindForm();
            if (form != null)
                form.DialogResult = e.Error == null ? DialogResult.OK : DialogResult.Abort;
        }

        /// <summary>
        /// Downloads the file with the given uri.
        /// </summary>
        /// <param name="uri">The URI.</param>
        public void DownloadFile(Uri uri)
        {
            // The path is stored before the download starts, so a later cancel or completion can
            // find and delete the file.
            TempFilePath = Core.File.CreateTempFileFromToken(typeof(CtrFileDownloader), numbered: false);

            _webClient.DownloadFileAsync(uri, TempFilePath);
        }

        /// <summary>
        /// Cancels the download.
        /// </summary>
        public void CancelDownloadFile()
        {
            // CancelAsync does not wait; a running download removes its file in the completed handler.
            if (_webClient != null && _webClient.IsBusy)
            {
                _webClient.CancelAsync();
                return;
            }

            // can happen, but its a good practice to make sure
            if (string.IsNullOrEmpty(TempFilePath))
                return;

            // When no download is running, the file at TempFilePath is deleted, including one that
            // a finished download left behind.
            if (System.IO.File.Exists(TempFilePath))
                System.IO.File.Delete(TempFilePath);
        }

        private void OnDownloaderLoad(object sender, EventArgs e)
        {
            progressBar.Value = 0;

            UpdateDescriptionLabel();
        }

        private void OnClosingComponents(object sender, ClosingEventArgs e)
        {
            // Avoids possible crash when closing the parent form that contains this control
            _isClosed = true;

            // The flag is set before cancelling, so the completion handler leaves the form alone
            // while it closes.
            CancelDownloadFile();
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            _isOriginExplicit = true;
            
            CancelDownloadFile();

            // A modal host form closes with DialogResult.Cancel, whether or not a download was
            // running.
            var form = FindForm();
            if (form != null)
                form.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _webClient?.Dispose();

                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This method attaches the download events, so it needs the _webClient that the
        /// constructor creates before calling it. It also subscribes the control to
        /// Core.Instance.ClosingComponents.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            
            this.progressBar = new Nevron.UI.WinForm.Controls.NProgressBar();
            this.buttonCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.viewLogLinkLabel = new System.Windows.Forms.Label();
            
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(521, 313);
            this.progressBar.Name = "progressBar";
            this.progressBar.ShowPercent = true;
            this.progressBar.Size = new System.Drawing.Size(722, 36);
            this.progressBar.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.ButtonDisplayMode = Nevron.UI.WinForm.Controls.NButtonDisplayMode.ImageAndText;
            this.buttonCancel.ImageAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(1244, 306);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(122, 45);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.TextAlign = Nevron.UI.WinForm.Controls.NContentAlignment.MiddleLeft;
            this.buttonCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(955, 42);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(324, 25);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "Your charts data is currently downloading";
            // 
            // viewLogLinkLabel
            // 
            this.viewLogLinkLabel.AutoSize = true;
            this.viewLogLinkLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 12.25F, System.Drawing.FontStyle.Bold);
            this.viewLogLinkLabel.Location = new System.Drawing.Point(1113, 177);
            this.viewLogLinkLabel.Name = "viewLogLinkLabel";
            this.viewLogLinkLabel.Size = new System.Drawing.Size(277, 25);
            this.viewLogLinkLabel.TabIndex = 3;
            this.viewLogLinkLabel.Text = "Please wait until the download has completed";
            // 
            // CtrFileDownloader
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.viewLogLinkLabel);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBar);
            this.Name = "CtrFileDownloader";
            this.Size = new System.Drawing.Size(1500, 400);
            this.Load += new System.EventHandler(this.OnDownloaderLoad);

            this._webClient.DownloadProgressChanged += this.OnDownloadProgressChanged;
            this._webClient.DownloadFileCompleted += this.OnDownloadFileCompleted;

            this.buttonCancel.AccessibleDescription = "Cancel file download";
            this.descriptionLabel.AccessibleName = "Lbl Loading Download";
            
            Core.Instance.ClosingComponents += this.OnClosingComponents;
            
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
