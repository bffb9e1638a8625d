/*
 * Restores files from a backup zip archive once a given process has exited, then runs a setup
 * program. Main takes eight positional arguments: a process id, the archive path, two pairs of a
 * target folder and the archive prefix mapped to it, the setup file name and the setup path. While
 * Unzip extracts, a wait window runs on a pool thread. GetPath picks each entry's destination,
 * keeping prefixed entries inside their folder through CombineWithin and sending the setup file to
 * the temp folder. Afterwards the setup restored to temp is run, waited for and deleted, or else
 * the setup at its given path is started.
 */
#region

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ValbeZa.BackupRestorer.Properties;

#endregion


namespace ValbeZa.BackupRestorer
{
    internal class Program
    {
        #region Static Methods

        private static void Main(string[] args)
        {
            try
            {
                // Any other argument count exits silently, since every later step reads args 0 to
                // 7 by position.
                if (args.Length != 8)
                    return;

                // Extraction waits until the process with id args[0] is gone; int.Parse throws on
                // a non-number, which the catch below reports.
                WaitForProcessExited(int.Parse(args[0]));

                // The wait window runs its own message loop on a pool thread so unpacking
                // continues here. It is created here, so the windowing system is set up by one
                // thread before the other uses it (under Mono, two threads setting it up at
                // once crash the process).
                var waitWindow = new WaitWindow();
                var shown = new ManualResetEvent(false);
                var closed = new ManualResetEvent(false);
                waitWindow.Shown += (s, e) => shown.Set();
                ThreadPool.QueueUserWorkItem(_ => { Application.Run(waitWindow); closed.Set(); });

                Unzip(args);

                // The window is closed on the thread that runs it, once it is up, and its loop
                // has ended before this thread shows a message or starts the setup.
                shown.WaitOne();
                waitWindow.Invoke((MethodInvoker)waitWindow.Close);
                closed.WaitOne();

                var setupFileName = args[6];
                var setupPath = args[7];

                var tempSetupPath = Path.Combine(Path.GetTempPath(), setupFileName);
                if (File.Exists(tempSetupPath))
                {
                    // Process.Start can return null when no new process is started, so the wait is
                    // skipped then.
                    var p = Process.Start(tempSetupPath);

                    if (p != null)
                        p.WaitForExit();

                    // The temp copy is removed only after the setup has exited.
                    File.Delete(tempSetupPath);
                }
                else
                {
                    MessageBox.Show(Resources.Str_SetupFileIsNotBackuped, Application.ProductName);
                    // The fallback setup from args[7] is started without waiting for it.
                    Process.Start(setupPath);
                }
            }
            catch (Exception e)
            {
                // Any exception that reaches Main is shown as a stack trace and ends the run.
                MessageBox.Show(e.StackTrace, Application.ProductName);
            }
        }

        private static void Unzip(string[] args)
        {
            var zf = new ZipFile(File.OpenRead(args[1]));
            foreach (ZipEntry zipEntry in zf)
            {
                if (zipEntry.IsFile)
                {
                    var buffer = new byte[4096];
                    var zipStream = zf.GetInputStream(zipEntry);

                    // An empty path means the entry matches neither prefix nor the setup name, or
                    // would land outside its folder, so it is skipped.
                    var path = GetPath(zipEntry.Name, args);

                    if (!string.IsNullOrEmpty(path))
                    {
                        try
                        {
                            var directoryName = Path.GetDirectoryName(path);

                            if (!string.IsNullOrEmpty(directoryName))
                                Directory.CreateDirectory(directoryName);

                            // A read-only target loses that flag so File.Create can overwrite it,
                            // and its original attributes are put back after the copy.
                            FileAttributes? attributes = null;
                            if (File.Exists(path))
                            {
                                attributes = File.GetAttributes(path);
                                File.SetAttributes(path, attributes.Value & ~FileAttributes.ReadOnly);
                            }

                            using (var outputStream = File.Create(path))
                            {
                                StreamUtils.Copy(zipStream, outputStream, buffer);
                            }

                            if (attributes != null)
                                File.SetAttributes(path, attributes.Value);
                        }
                        catch
                        {
                            // A failed entry is reported and extraction goes on with the next one.
                            MessageBox.Show(
                                string.Format(Resources.Str_Program_WasNotRestored,
                                path), Application.ProductName);
                        }
                    }
                }
            }

            // With IsStreamOwner set, Close also closes the file stream opened above.
            zf.IsStreamOwner = true;
            zf.Close();
        }

        private static string GetPath(string path, string[] args)
        {
            var backupFolder = args[2];
            var backupGroupName = args[3];
            var folder = args[4];
            var groupName = args[5];
            var setupFileName = args[6];
            var temPath = Path.GetTempPath();

            // The backup prefix is tried first. Example: with backupGroupName "Backup", entry
            // "Backup/a/b.txt" has a separator at index 6 and maps to backupFolder plus "a/b.txt";
            // "Backups/x" fails the separator check and "Backup" alone fails the length check.
            if (path.StartsWith(backupGroupName))
                    if (path.Length > backupGroupName.Length)
                        if (path[backupGroupName.Length] == '\\' ||
                            path[backupGroupName.Length] == '/')
                            return CombineWithin(backupFolder, path.Substring(backupGroupName.Length + 1));
            
            if (path.StartsWith(groupName))
                if (path.Length > groupName.Length)
                    if (path[groupName.Length] == '\\' ||
                        path[groupName.Length] == '/')
                        return CombineWithin(folder, path.Substring(groupName.Length + 1));

            // The setup entry must match exactly, with no folder, and goes to the temp folder
            // where Main looks for it.
            if (path == setupFileName)
                return Path.Combine(temPath, path);
            return string.Empty;
        }

        private static string CombineWithin(string baseFolder, string relativePath)
        {
            // Both paths are made absolute so ".." segments are resolved before comparing; an
            // empty base counts as the current directory.
            var root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            // The trailing separator stops a sibling such as C:\dataX from passing as inside
            // C:\data.
            var prefix = root.EndsWith(Path.DirectorySeparatorChar.ToString())
                ? root
                : root + Path.DirectorySeparatorChar;
            var combined = Path.GetFullPath(Path.Combine(root, relativePath));

            // Example: base C:\data with "..\x" resolves to C:\x, which lacks the prefix C:\data\,
            // so the entry is refused.
            if (!combined.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                return string.Empty;

            // The returned path keeps baseFolder as given, whether relative or absolute.
            return Path.Combine(baseFolder, relativePath);
        }

        private static void WaitForProcessExited(int processId)
        {
            while (IsRunning(processId))
            {
                // The check repeats every 50 ms with no timeout.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// GetProcessById throws when no process has that id, which counts as not running. The
        /// process found is disposed: under Mono a handle left open keeps the id found after the
        /// process has exited, and the wait would never end.
        /// </summary>
        public static bool IsRunning(int processId)
        {
            try
            {
                Process.GetProcessById(processId).Dispose();
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        #endregion Static Methods
    }
}
