/*
 * Shows an update prompt for a new client version and decides when the hosting pane may close. The
 * constructor stores the version before building the controls, because the prompt text shows its
 * version string; OnLoad then puts the controls into the waiting state. The OK button, Cancel, the
 * update-now command and a finished download each set _fileDownloaded before ClosePane, since
 * OnClosing refuses to close otherwise; InstallLater records the choice. DownloadUris walks the
 * supported version's download addresses asynchronously and runs a callback on the UI thread for
 * the first one that answers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.CoreComponents.LogViewer;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.CoreComponents.Versioning
{
	internal class CtlLoadVersion : AlroniaBaseUserControl
	{
		#region fields

		private readonly VersionChecker _versionChecker;
		private readonly ValbeZaVersionConfiguration _newVersion;
		private readonly string _mainExecutablePath;
		/// <summary>
		/// When true, OK sets InstallLater to false, so a forced install cannot be deferred.
		/// </summary>
		private readonly bool forceInstall;
		private readonly Uri _downloadUri, _releaseNotesUri;
		private WebClient webClient;
		/// <summary>
		/// Gate for OnClosing: while false, every attempt to close the pane is cancelled.
		/// </summary>
		private bool _fileDownloaded;

		private IContainer components;
		private NCommandBarsManager commandBarsManager;
		private NProgressBar progressBar;
		private Label lblProgress;
		private NButton btnRestart;
		private Label lblInfo;
		private LinkLabel lnkReleaseNotes;
		private Label lblStatus;
		private LinkLabel lnkCancel;
		private AlroniaOptionButton optInstallLater;
		private NCommand updateNowCommand;
		private NCommand installLaterCommand;

		#endregion

		#region constructors

		public CtlLoadVersion(VersionChecker versionChecker, ValbeZaVersionConfiguration version, bool forceInstall)
		{
			_mainExecutablePath = GetMainExecutablePath();
			_versionChecker = versionChecker;
			_newVersion = version;
			this.forceInstall = forceInstall;
			// Must run after _newVersion is assigned, since the info label text is formatted from
			// its version string.
			InitializeComponent();
			// Reads the first download and release-notes address of version, so unlike the label
			// text this needs a non-null version.
			_downloadUri = DownloadUri;
			_releaseNotesUri = ReleaseNotesUri;
		}

		#endregion

		#region properties

		/// <summary>
		/// Defaults to true, so leaving through Cancel keeps the update deferred; RestartClicked
		/// and OnAutoclick overwrite it.
		/// </summary>
		public bool InstallLater { get; set; } = true;

		#endregion

		#region methods

		private static string GetMainExecutablePath()
		{
			// The Process object is disposed after reading; MainModule can be null, and then the
			// returned path is null.
			using var proc = Process.GetCurrentProcess();

			return proc.MainModule?.FileName;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Starts in the waiting state: progress at 0 % and all buttons and links enabled.
			SetStartedState(false);
		}

		/// <summary>
		/// Both states reset the status text, progress bar and percentage label; the started state
		/// disables OK, install-later, cancel and release notes so nothing can be clicked during a
		/// download, and the waiting state enables them again.
		/// </summary>
		private void SetStartedState(bool started)
		{
			if (started)
			{
				lblStatus.Text = Localizer.GetString("TextLabels", "DownloadStatusStarted") + " ...";
				lblProgress.Text = "0 %";
				progressBar.Value = 0;

				btnRestart.Enabled = false;
				optInstallLater.Enabled = false;
				lnkCancel.Enabled = false;
				lnkReleaseNotes.Enabled = false;
			}
			else
			{
				lblStatus.Text = Localizer.GetString("TextLabels", "DownloadStatusWaiting");
				lblProgress.Text = "0 %";
				progressBar.Value = 0;

				btnRestart.Enabled = true;
				optInstallLater.Enabled = true;
				lnkCancel.Enabled = true;
				lnkReleaseNotes.Enabled = true;
			}
		}

		/// <summary>
		/// Closing is refused until _fileDownloaded is set; restart, cancel, update-now and a
		/// completed download all set it before calling Close.
		/// </summary>
		public override void OnClosing(ref bool cancel)
		{
			// If the download is already finished and no error occurred we can close otherwise not.
			cancel = !_fileDownloaded;
		}

		private void RestartClicked(object sender, EventArgs e)
		{
			// A forced install clears InstallLater; otherwise the user can still defer.
			InstallLater = !forceInstall;
			_fileDownloaded = true;
			ClosePane();
		}

		private void DownloadUris(Action<Uri> action)
		{
			DownloadUris(action, 0);
		}

		/// <summary>
		/// startIndex counts every address skipped or tried, so a failed request recurses with the
		/// next one. Example: with addresses ftp, http A and http B from index 0, the ftp address
		/// yields no HttpWebRequest, startIndex becomes 1 and A is requested; if A fails, the call
		/// restarts at 2 and requests B.
		/// </summary>
		private void DownloadUris(Action<Uri> action, int startIndex)
		{
			// Try to download a file from every url until it is successful.
			foreach (Uri url in _versionChecker.GetSupportedVersion().DownloadUrlUri.Skip(startIndex))
			{
				// Request url.
				var request = WebRequest.Create(url) as HttpWebRequest;

				if (request == null)
				{
					startIndex++;
					continue;
				}

				// Timeout
				request.Timeout = 5000;

				// Only one request is outstanding at a time: the loop returns right after starting
				// it, and the callback either recurses or hands the address to action.
				request.BeginGetResponse(o =>
				{
					bool hasResponse;

					// A thrown error (timeout, refused connection, HTTP error status) and a
					// non-HTTP response both move on to the next address.
					try
					{
						hasResponse = request.EndGetResponse(o) is HttpWebResponse response;
					}
					catch (Exception)
					{
						// Request failed.
						DownloadUris(action, startIndex + 1);

						return;
					}

					if (!hasResponse)
					{
						DownloadUris(action, startIndex + 1);

						return;
					}

					// The response callback does not run on the UI thread, so action is marshalled
					// to the control's thread.
					Invoke(new MethodInvoker(() =>
					{
						action(url);
					}));
				}, null);

				return;
			}

			// Error, all files couldn't downloaded.
			Logger.Error("All download attempts failed");

			// Reached when no address is left to try, including an empty list from the start; the
			// user then sees an attention dialog.
			using var dialog = new DialogMessageBox(
				format: Localizer.GetString("MessageBoxes", "ErrorVersionDownload"),
				user: true,
				header: Localizer.GetString("TextLabels", "VersionTitle"),
				buttons: DialogMessageBox.Buttons.OK,
				messageBoxType: DialogMessageBox.MessageBoxType.Attention);

			dialog.ShowDialog();
		}

		private void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			webClient.DownloadProgressChanged -= DownloadProgressChanged;

			// Fire progress bar events.
			progressBar.Value = e.ProgressPercentage;
			// Progress arrives as 0 to 100; for example, 42 is shown as "42 %".
			lblProgress.Text = e.ProgressPercentage + " %";

			webClient.DownloadProgressChanged += DownloadProgressChanged;
		}

		private void DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// A finished download opens the close gate and then closes the pane.
			_fileDownloaded = true;
			ClosePane();
		}

		private bool Download()
		{
			ServicePointManager.Expect100Continue = true;

			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			// Fire progress bar events.
			webClient.DownloadProgressChanged += DownloadProgressChanged;

			webClient.DownloadFileCompleted += DownloadFileCompleted;

			return true;
		}

		private void OnReleaseNotes(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(_releaseNotesUri.AbsoluteUri);
		}

		private void OnCancel(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Cancel opens the close gate without touching InstallLater, which keeps whatever
			// value it already has.
			_fileDownloaded = true;

			ClosePane();
		}

		private void OnAutoclick(object sender, CommandEventArgs e)
		{
			Logger.Info("Update Dialog: Update Now.");

			// Queues a reconnect command, then marks the update to run now rather than later
			// before closing.
			Core.Instance.CommandsManager.AddCommand("Reconnect");

			InstallLater = false;
			_fileDownloaded = true;

			ClosePane();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the component container is disposed here; child controls added to Controls
				// are disposed by the base class.
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Fixed pixel layout in a 400 by 200 control; install-later starts checked, and OK, both
		/// links and the update-now command are wired to their handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			commandBarsManager = new NCommandBarsManager();
			progressBar = new NProgressBar();
			lblProgress = new Label();
			btnRestart = new NButton();
			lblInfo = new Label();
			lnkReleaseNotes = new LinkLabel();
			lblStatus = new Label();
			lnkCancel = new LinkLabel();
			optInstallLater = new AlroniaOptionButton();
			updateNowCommand = new NCommand();
			installLaterCommand = new NCommand();
			SuspendLayout();

			lblInfo.AutoSize = false;
			lblInfo.Location = new System.Drawing.Point(12, 12);
			lblInfo.Size = new System.Drawing.Size(376, 36);
			lblInfo.Text = string.Format(Properties.Resources.Str_Versioning_CtlLoadVersion_DoYouWantToUpdate_Format, _newVersion?.VersionString);
			lnkReleaseNotes.Location = new System.Drawing.Point(12, 52);
			lnkReleaseNotes.Size = new System.Drawing.Size(200, 20);
			lnkReleaseNotes.Text = "Release notes";
			lblStatus.Location = new System.Drawing.Point(12, 80);
			lblStatus.Size = new System.Drawing.Size(300, 20);
			progressBar.Location = new System.Drawing.Point(12, 104);
			progressBar.Size = new System.Drawing.Size(320, 20);
			lblProgress.Location = new System.Drawing.Point(340, 104);
			lblProgress.Size = new System.Drawing.Size(48, 20);
			optInstallLater.Location = new System.Drawing.Point(12, 134);
			optInstallLater.Size = new System.Drawing.Size(200, 24);
			optInstallLater.Text = "Install later";
			optInstallLater.Checked = true;
			lnkCancel.Location = new System.Drawing.Point(12, 168);
			lnkCancel.Size = new System.Drawing.Size(100, 20);
			lnkCancel.Text = "Cancel";
			btnRestart.Location = new System.Drawing.Point(288, 164);
			btnRestart.Size = new System.Drawing.Size(100, 26);
			btnRestart.Text = "OK";
			Size = new System.Drawing.Size(400, 200);

			btnRestart.Click += RestartClicked;
			lnkReleaseNotes.LinkClicked += OnReleaseNotes;
			lnkCancel.LinkClicked += OnCancel;
			updateNowCommand.Click += OnAutoclick;

			Controls.Add(lblInfo);
			Controls.Add(lblStatus);
			Controls.Add(progressBar);
			Controls.Add(lblProgress);
			Controls.Add(optInstallLater);
			Controls.Add(lnkReleaseNotes);
			Controls.Add(lnkCancel);
			Controls.Add(btnRestart);

			ResumeLayout(false);
		}

		/// <summary>
		/// First entry of the new version's download list.
		/// </summary>
		private Uri DownloadUri => _newVersion.DownloadUrlUri[0];

		private Uri ReleaseNotesUri => _newVersion.ReleaseNotesUrlUri[0];

		#endregion
	}
}
