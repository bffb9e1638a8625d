/*
 * Runs the conversion from the form: the user picks source files or folders and an output folder,
 * or they arrive through SourceList and OutputPath, and each change updates its text box and
 * re-checks whether Convert may be enabled. ConvertSources works on a thread-pool task. It copies
 * the filtered sources into a temporary Source folder, keeping their paths relative to
 * SourceBaseDir, then has SourceCodeConverter build the result in a temporary Output folder. That
 * folder is copied to OutputPath and the temporary root is deleted. Log messages go through NLog
 * into txtLog in batches, and the progress bar moves one step per stage and per converter progress
 * event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.CommonResources;
using ValbeZa.Helper;
using ValbeZa.Helper.Gui;
using Nevron.UI.WinForm.Controls;
using NLog;
using NLog.Common;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;
using WhiteLabelConverter;

namespace ValbeZa.ScriptConverter
{
    public partial class WndConvertSource : NForm
    {
        #region Private

        /// <summary>
        /// Used both to join SourceList into txtSource and to split the box's text back into paths.
        /// </summary>
        private static readonly string FileNameSeparator = Environment.NewLine;

        #endregion Private

        #region Fields

        private Logger _logger;
        private IEnumerable<string> _fileList = new List<string>();
        private string _output = string.Empty;
        /// <summary>
        /// Filled from the settings and the templates folder at the start of each run; entries stay
        /// for the form's lifetime.
        /// </summary>
        private readonly List<string> _ignoredFileExtension = new List<string>();
        private readonly List<string> _ignoredFileNames = new List<string>();
        /// <summary>
        /// Set only when the conversion is started automatically from OnLoad, so the window closes
        /// after that run.
        /// </summary>
        private bool _closeOnFinish;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The first access builds the logging configuration that routes all output into txtLog.
        /// </summary>
        private Logger Logger => _logger ??= InitLogger();
        /// <summary>
        /// Row 4 holds txtLog; a height of zero means the log is hidden.
        /// </summary>
        private bool LogShowing => tlpMain.RowStyles[4].Height != 0;

        public IEnumerable<string> SourceList
        {
            get => _fileList;
            // Stores the sequence as given; callers that want invalid paths removed go through
            // SetSource.
            set
            {
                _fileList = value;
                txtSource.Text = string.Join(FileNameSeparator, _fileList);
                SetIfCanConvert();
            }
        }

        public string OutputPath
        {
            get => _output;
            // Creates the folder first, so a path that cannot be created throws and leaves the old
            // value in place.
            set
            {
                if (!Directory.Exists(value))
                    Directory.CreateDirectory(value);
                _output = value;
                txtOutput.Text = value;
                SetIfCanConvert();
            }
        }

        /// <summary>
        /// This prefix is cut from each source path to work out its relative folder under the
        /// temporary Source folder.
        /// </summary>
        public string SourceBaseDir { get; set; }

        public bool StartConvertAfterFormLoad { get; set; }

        #endregion Properties

        #region Public

        public WndConvertSource()
        {
            InitializeComponent();
        }

        #endregion Public

        #region Protected

        /// <summary>
        /// Applies the dark skin and palette, then starts converting only if there are sources, an
        /// output path and an automatic start was requested.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowLog();
            StyleManager.SetSkin(StringResources.Dark, true);
            ShowLog();
            this.ApplyPaletteForControlRecursive();
            SetIfCanConvert();
            if (!SourceList.Any() || string.IsNullOrWhiteSpace(OutputPath))
                return;
            if (!StartConvertAfterFormLoad)
                return;
            _closeOnFinish = true;
            ConvertSources();
        }

        #endregion Protected

        #region Events Handlers

        private void OnBtnSelectSourceFolderClick(object sender, EventArgs e)
        {
            SelectFilesOrDir(false, true, SetSource);
        }

        private void OnBtnSelectSourceFileClick(object sender, EventArgs e)
        {
            SelectFilesOrDir(true, true, SetSource);
        }

        private void OnBtnSelectOutputClick(object sender, EventArgs e)
        {
            SelectFilesOrDir(false, true, SetOutput);
        }

        private void OnBtnConvertClick(object sender, EventArgs e)
        {
            ConvertSources();
        }

        private void OnBtnShowLogClick(object sender, EventArgs e)
        {
            ShowLog();
        }

        /// <summary>
        /// OutputPath's setter writes txtOutput.Text, which raises this event again; the inequality
        /// check stops that loop, and SetOutput ignores text that is not an existing folder.
        /// </summary>
        private void OnTxtOutputTextChanged(object sender, EventArgs e)
        {
            if (OutputPath != txtOutput.Text)
                SetOutput(new List<string> { txtOutput.Text });
        }

        /// <summary>
        /// Only reapplies when the box holds a path that SourceList lacks, so deleting lines alone
        /// does not shrink SourceList.
        /// </summary>
        private void OnTxtSourceValidated(object sender, EventArgs e)
        {
            string[] strArr = txtSource.Text.Split(new string[] { FileNameSeparator }, StringSplitOptions.None);
            if (strArr?.Except(SourceList)?.Any() == true)
                SetSource(strArr);
        }

        #endregion Events Handlers

        #region Private

        private void SetSource(IEnumerable<string> fileName)
        {
            // The Where is deferred, so CheckPath runs again every time SourceList is enumerated.
            IEnumerable<string> paths = fileName.Where(CheckPath);
            SourceList = paths;
            SetIfCanConvert();
        }

        private void SetOutput(IEnumerable<string> foldersName)
        {
            // Only the first entry is used; a missing folder leaves OutputPath unchanged.
            string path = foldersName?.FirstOrDefault();
            if (Directory.Exists(path))
                OutputPath = path;
            SetIfCanConvert();
        }

        private void SetIfCanConvert()
        {
            btnConvert.Enabled = SourceList.Any() && Directory.Exists(OutputPath);
        }

        /// <summary>
        /// The controls are prepared on the UI thread; the work runs on the thread pool, and
        /// control updates return to the UI thread through Invoke or BeginInvoke.
        /// </summary>
        private void ConvertSources()
        {
            pbProgress.Visible = true;
            SetButtonState(false);
            txtLog.Text = string.Empty;
            txtLog.Lines = new[] { string.Empty };
            pbProgress.Properties.Value = 0;
            pbProgress.Properties.Maximum = 104;
            Task.Run(() =>
            {
                try
                {
                    ConverterSettings settings = GetSettings();
                    _ignoredFileExtension.AddRange(settings.IgnoreFileExtensions);
                    _ignoredFileNames.AddRange(settings.IgnoreFileNames);
                    // Adds every file name found under the templates folder, so these names are
                    // skipped when sources are copied.
                    LoadIgnoreItems();

                    UpdateProgressBar();
                    Logger.Info(Properties.Resources.Str_WndConvertSource_CopyingFilesToTemp);
                    // Copies the sources into the temporary Source folder, skipping files that
                    // fail FileValidator.
                    CopySourcesRecursive(SourceList, settings.SourcePath, true, FileValidator);
                    UpdateProgressBar();

                    SourceCodeConverter.SetLogger(Logger);
                    SourceCodeConverter.ProgressChanged += SourceCodeConverterOnProgressChanged;
                    SourceCodeConverter.CreateSolution(settings);
                    UpdateProgressBar();

                    Logger.Info(Properties.Resources.Str_CopyFilesToDestination);
                    // The converter's result is copied to the chosen folder without a subfolder or
                    // a filter.
                    CopySourcesRecursive(new List<string> { settings.TargetPath }, OutputPath);
                    // Deleting the temporary root removes both the Source and Output folders.
                    DeleteDirectorySilently(GetTempFolderForConverting());
                    UpdateProgressBar();
                    SourceCodeConverter.ProgressChanged -= SourceCodeConverterOnProgressChanged;
                    Logger.Info(Environment.NewLine + Properties.Resources.Str_WndConvertSource_ConvertationFinished);
                }
                catch (Exception conEx)
                {
                    Logger?.Error(conEx, nameof(SourceCodeConverter));
                    // On failure the log row is opened so the error is visible.
                    if (!LogShowing)
                        Invoke(new Action(ShowLog));
                }
                // Runs after success and after failure, restoring the buttons and closing the
                // window after an automatic run.
                Invoke(new Action(() =>
                {
                    SetButtonState(true);
                    pbProgress.Visible = false;
                    if (_closeOnFinish)
                        Close();
                }));
            });
        }

        private void SourceCodeConverterOnProgressChanged(object sender, ConvertProgressEventArgs e)
        {
            UpdateProgressBar();
        }

        private void LoadIgnoreItems()
        {
            // Directory.GetFiles throws if the templates folder is missing, which ends the run in
            // the catch block.
            string[] ignoredFiles = Directory.GetFiles(ProgramDataTemplatesDir, "*.*", SearchOption.AllDirectories);
            foreach (string ignoredFile in ignoredFiles)
            {
                string fileName = Path.GetFileName(ignoredFile);
                if (!_ignoredFileNames.Contains(fileName))
                    _ignoredFileNames.Add(fileName);
            }
        }

        private void SetButtonState(bool state)
        {
            btnConvert.Enabled = state;
            btnSelectOutput.Enabled = state;
            btnSelectSourceFile.Enabled = state;
            btnSelectSourceFolder.Enabled = state;
        }

        private static void DeleteDirectorySilently(string path)
        {
            try { Directory.Delete(path, true); }
            catch (Exception) {/* ignore */}
        }

        /// <summary>
        /// Called from worker threads, it queues itself to the UI thread without waiting; the value
        /// stops at Maximum instead of overflowing it.
        /// </summary>
        private void UpdateProgressBar()
        {
            if (pbProgress.InvokeRequired)
            {
                pbProgress.BeginInvoke(new Action(UpdateProgressBar));
                return;
            }
            if (pbProgress.Properties.Value == pbProgress.Properties.Maximum)
                return;
            else
                pbProgress.Properties.Value++;
        }

        /// <summary>
        /// Toggles the log: showing adds 150 pixels to the window and the row, and hiding removes
        /// the row's current height, so a 400 pixel high window goes to 550 and back to 400.
        /// </summary>
        private void ShowLog()
        {
            if (!LogShowing)
            {
                MinimumSize = Size = new Size(Width, Height + 150);
                tlpMain.RowStyles[4].Height = 150;
                return;
            }
            MinimumSize = Size = new Size(Width, Height - (int)tlpMain.RowStyles[4].Height);
            tlpMain.RowStyles[4].Height = 0;
        }

        private static ConverterSettings GetSettings()
        {
            // Other settings come from the embedded appSettings resource; both paths are replaced
            // by folders under the temporary root.
            ConverterSettings settings = SettingsLoader.GetSettings(Properties.Resources.appSettings, true);
            string path = GetTempFolderForConverting();
            settings.SourcePath = Path.Combine(path, "Source");
            settings.TargetPath = Path.Combine(path, "Output");
            return settings;
        }

        private string ProgramDataSettingsDir =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Program.AppName);

        private string ProgramDataTemplatesDir => Path.Combine(ProgramDataSettingsDir, "Templates");

        private bool FileValidator(FileInfo fi)
        {
            // FileInfo.Extension includes the dot, for example ".txt", and is compared
            // case-sensitively, while names are compared ignoring case.
            return
                !_ignoredFileExtension.Any(x => x == fi.Extension)
                &&
                !_ignoredFileNames.Contains(fi.Name, StringComparer.OrdinalIgnoreCase)
                ;
        }

        /// <summary>
        /// Files may be multi-selected, but a folder is picked one at a time; cancelling a dialog
        /// leaves everything unchanged.
        /// </summary>
        private void SelectFilesOrDir(bool allowFileSelect, bool isSource, Action<IEnumerable<string>> action)
        {
            if (allowFileSelect)
            {
                using OpenFileDialog ofd = new OpenFileDialog { Multiselect = true, Title = "Select one or multiple files to convert" };
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;
                action?.Invoke(ofd.FileNames);
            }
            else
            {
                using FolderBrowserDialog fbd = new FolderBrowserDialog
                {
                    SelectedPath = isSource ? Program.GetSourceUserDir() : Program.GetTargetUserDir(),
                    Description = "Select directory to convert"
                };
                if (fbd.ShowDialog() != DialogResult.OK)
                    return;
                action?.Invoke(new List<string> { fbd.SelectedPath });
            }
        }

        private static bool CheckPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return false;
            if (!IsValidPath(path))
                return false;
            if (!File.Exists(path) && !Directory.Exists(path))
                return false;
            // An existing file is accepted; a directory is accepted only if it has at least one
            // entry.
            return !File.GetAttributes(path).HasFlag(FileAttributes.Directory) || Directory.EnumerateFileSystemEntries(path).Any();
        }

        private static bool IsValidPath(string path)
        {
            try
            {
                // For example "C:\src" has root "C:\", which trims to "C:" and passes; "\src" has
                // root "\", which trims to nothing and fails.
                return !string.IsNullOrEmpty(Path.GetPathRoot(path).Trim('\\', '/'));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GetTempFolderForConverting()
        {
            // Named after the product under the user's temp folder and created on demand.
            string location = Path.Combine(Path.GetTempPath(), Application.ProductName);
            if (!Directory.Exists(location))
                Directory.CreateDirectory(location);
            return location;
        }

        /// <summary>
        /// A missing source is ignored; a file is copied to targetPath itself, and a folder is
        /// mirrored into targetPath, with folders created even when every file in them is filtered
        /// out.
        /// </summary>
        public void CopyRecursive(string sourcePath, string targetPath, Func<FileInfo, bool> fileValidator)
        {
            bool isFile = File.Exists(sourcePath);
            bool isDir = Directory.Exists(sourcePath);
            if (!isFile && !isDir)
                return;

            if (isFile)
            {
                FileInfo fileInfo = new FileInfo(sourcePath);
                if (!fileValidator(fileInfo))
                    return;
                string dir = Path.GetDirectoryName(targetPath);
                if (!Directory.Exists(dir) && !string.IsNullOrWhiteSpace(dir))
                    Directory.CreateDirectory(dir);
                CopyFileSilently(fileInfo, targetPath);
            }
            else
            {
                DirectoryInfo dirInfo = new DirectoryInfo(targetPath);
                if (!dirInfo.Exists)
                    Directory.CreateDirectory(dirInfo.FullName);
                DirectoryInfo sourceDir = new DirectoryInfo(sourcePath);
                foreach (FileInfo file in sourceDir.GetFiles())
                {
                    if (!fileValidator(file))
                        continue;
                    CopyFileSilently(file, Path.Combine(dirInfo.FullName, file.Name));
                }
                foreach (DirectoryInfo sub in sourceDir.GetDirectories())
                {
                    DirectoryInfo subDir = dirInfo.CreateSubdirectory(sub.Name);
                    CopyRecursive(sub.FullName, subDir.FullName, fileValidator);
                }
            }
        }

        private void CopyFileSilently(FileInfo sourceFile, string destPath)
        {
            try
            {
                sourceFile.CopyTo(destPath, true);
                // Clearing ReadOnly on the copy keeps a later overwrite and the recursive
                // temporary delete from failing; errors are logged and copying goes on.
                File.SetAttributes(destPath, File.GetAttributes(sourceFile.FullName) & ~FileAttributes.ReadOnly);
            }
            catch (Exception ex)
            {
                Logger?.Error(ex, nameof(SourceCodeConverter));
            }
        }

        private void CopySourcesRecursive(IEnumerable<string> sources, string targetPath, bool createSubDirectory = false, Func<FileInfo, bool> fileValidator = null)
        {
            foreach (string source in sources)
            {
                string destPath = targetPath;
                if (createSubDirectory)
                {
                    string fileName = Path.GetFileName(source);
                    // For example, with base "C:\Docs\Src" and source "C:\Docs\Src\A\b.txt" this
                    // gives "A", so the file lands in targetPath\A\b.txt; a rooted result, left
                    // when the source lies outside the base, falls back to targetPath\b.txt.
                    string relativeDir = source.Replace(SourceBaseDir ?? string.Empty, string.Empty).Replace(fileName ?? string.Empty, string.Empty).Trim(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                    if (string.IsNullOrWhiteSpace(relativeDir) || Path.IsPathRooted(relativeDir))
                        destPath = Path.Combine(targetPath, fileName);
                    else
                        destPath = Path.Combine(targetPath, relativeDir, fileName);
                }
                CopyRecursive(source, destPath, fileValidator ?? (info => true));
            }
        }

        private Logger InitLogger()
        {
            if (_logger == null)
            {
                LoggingConfiguration config = new LoggingConfiguration();
                AsyncTargetWrapper atw = new AsyncTargetWrapper(new LoggingToTextBoxTarget(txtLog));
                // Replaces the global NLog configuration; the async wrapper makes writes to the
                // text-box target happen off the calling thread.
                config.AddRule(Debugger.IsAttached ? LogLevel.Info : LogLevel.Debug, LogLevel.Fatal, atw);
                LogManager.Configuration = config;
                _logger = LogManager.GetLogger("General");
            }
            return _logger;
        }

        #endregion Private
    }

    /// <summary>
    /// Buffers log lines under a lock and flushes them to the text box about one second after a
    /// write, on the UI thread.
    /// </summary>
    internal class LoggingToTextBoxTarget : TargetWithLayout
    {
        private readonly TextBox _txtLog;
        private readonly System.Timers.Timer _timer;
        private readonly List<string> _logText;
        private readonly object _locker = new object();

        public LoggingToTextBoxTarget(TextBox txtLog)
        {
            _txtLog = txtLog;
            _txtLog.Text = string.Empty;
            _logText = new List<string>();
            _timer = new System.Timers.Timer();
            _timer.Interval = 1000;
            _timer.Elapsed += OnTimerElapsed;
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each flush is one-shot; the next Write starts the timer again.
            _timer.Stop();
            if (_txtLog.IsDisposed || _txtLog.Disposing)
                return;
            if (_txtLog.InvokeRequired)
            {
                _txtLog.BeginInvoke(new MethodInvoker(UpdateLogText));
                return;
            }
            UpdateLogText();
        }

        private void UpdateLogText()
        {
            string logString;
            lock (_locker)
            {
                if (_logText.Count <= 0)
                    return;
                // The buffer is swapped out under the lock, and the text is appended outside it so
                // writers are not held up by the UI.
                logString = string.Join(Environment.NewLine, _logText);
                _logText.Clear();
            }
            _txtLog.AppendText(logString);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _timer.Stop();
            _timer.Dispose();
        }

        protected override void Write(AsyncLogEventInfo logEvent)
        {
            try
            {
                lock (_locker)
                {
                    // Uses the raw message with an hour-minute-second stamp; an exception is added
                    // as a separate entry.
                    _logText.Add($"{logEvent.LogEvent.TimeStamp:HH:mm:ss} {logEvent.LogEvent.Message}");
                    if (logEvent.LogEvent.Exception != null)
                        _logText.Add($"{logEvent.LogEvent.Exception}");
                }
                _timer.Start();
                // Continuation reports completion to NLog, with the exception when buffering
                // failed.
                logEvent.Continuation(null);
            }
            catch (Exception ex)
            {
                logEvent.Continuation(ex);
            }
        }
    }
}
