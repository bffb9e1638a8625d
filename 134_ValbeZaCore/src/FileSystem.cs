/*
 * Provides the core's file-system service as thin wrappers over System.IO behind an interface.
 * Most methods pass straight to File, Directory, FileInfo or Path. The added logic lies in a few
 * places: probing write access, recursive copying with a per-file overwrite decision, and safe or
 * silent flags that turn exceptions into default results. The OpenFile overloads chain into one
 * another, filling in access, share mode and buffer size. Another method turns a path into one
 * relative to a root. Two static helpers, one ensuring a writable directory and one running a
 * shell command, need no instance.
 */
using System;
using System.IO;
using System.Security;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using System.Runtime.CompilerServices;

namespace ValbeZa.Core
{
    internal sealed class FileSystem : IFileSystem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryInfo CreateDirectory(string path)
        {
            return Directory.CreateDirectory(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryInfo GetParent(string path)
        {
            return Directory.GetParent(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path, string pattern)
        {
            return Directory.GetFiles(path, pattern);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path, string pattern, SearchOption option)
        {
            return Directory.GetFiles(path, pattern, option);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDirectoryReadWriteAccessAllowed(string path)
        {
            // Writes and removes a probe file.
            try
            {
                // A random name avoids touching an existing file. The directory must already
                // exist; otherwise the write throws an IOException and false is returned.
                var probe = Path.Combine(path, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is SecurityException)
            {
                // Only I/O, access and security failures mean no access. Other exceptions, such as
                // an argument error for an invalid path, reach the caller.
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyDirectory(string sourceDir, string destinationDir, string filePattern, bool overwrite, bool recursive)
        {
            // A fixed overwrite flag becomes a predicate that ignores the file pair.
            CopyDirectory(sourceDir, destinationDir, filePattern, (source, destination) => overwrite, recursive);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyDirectory(string sourceDir, string destinationDir, string filePattern, Func<string, string, bool> overwritePredicate, bool recursive)
        {
            // The destination is created even when nothing matches the pattern. A null pattern
            // copies every file.
            Directory.CreateDirectory(destinationDir);
            foreach (var file in Directory.GetFiles(sourceDir, filePattern ?? "*"))
            {
                var destination = Path.Combine(destinationDir, Path.GetFileName(file));
                var exists = File.Exists(destination);
                // A file is copied when the destination is missing, when no predicate is given, or
                // when the predicate returns true for the source and destination paths. For
                // example, with overwrite false an existing target is kept.
                if (!exists || overwritePredicate == null || overwritePredicate(file, destination))
                    File.Copy(file, destination, exists);
            }

            // Subdirectories are walked whatever the pattern, and the same pattern and predicate
            // apply at every level of the tree.
            if (recursive)
                foreach (var directory in Directory.GetDirectories(sourceDir))
                    CopyDirectory(directory, Path.Combine(destinationDir, Path.GetFileName(directory)), filePattern, overwritePredicate, true);
        }

        /// <summary>
        /// A missing directory is not an error. With safe, any failure, such as a non-empty
        /// directory with recursive false, is swallowed; without it, the exception reaches the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDirectory(string path, bool recursive = true, bool safe = true)
        {
            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, recursive);
            }
            catch (Exception) when (safe)
            {
            }
        }

        /// <summary>
        /// Unlike IsDirectoryReadWriteAccessAllowed, this creates the directory first. Only with
        /// isSafe is a failure turned into false; without it the exception propagates, so false is
        /// never returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Return true if directory excists and readwrite allowed or
        /// creating file or emptyfile successfully or removing empty
        /// path successfully or directory is creted successfully
        /// </summary>
        public static bool EnsureDirectoryWritable(string directory, bool isSafe = false)
        {
            try
            {
                Directory.CreateDirectory(directory);
                var probe = Path.Combine(directory, Path.GetRandomFileName());
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception) when (isSafe)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExecuteCommandlineApp(string arguments)
        {
            // Runs the command interpreter with the arguments and waits for it; true on exit code 0.
            var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            // On other systems the arguments are wrapped in double quotes for sh -c. For example,
            // ls -l becomes -c "ls -l". On Windows they follow /c unchanged.
            using (var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(windows ? "cmd.exe" : "/bin/sh", (windows ? "/c " : "-c \"") + arguments + (windows ? "" : "\""))
                { UseShellExecute = false, CreateNoWindow = true }))
            {
                // Waits without a timeout, so the caller blocks until the command ends.
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFileExists(string path)
        {
            return File.Exists(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo GetFileInfo(string path)
        {
            return new FileInfo(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetFileSize(string path, bool safe = true)
        {
            try
            {
                // A missing file makes Length throw. With safe, that and any other failure give 0,
                // so 0 does not tell an empty file from a failure.
                return new FileInfo(path).Length;
            }
            catch (Exception) when (safe)
            {
                return 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTempFile()
        {
            // Creates a zero-byte file with a unique name in the temporary folder and returns its
            // path; deleting it is up to the caller.
            return Path.GetTempFileName();
        }

        /// <summary>
        /// Unlike the delete helpers' shared default, safe defaults to false here, so failures
        /// propagate unless asked otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyFile(string srcFilePath, string destFilePath, bool overwrite, bool safe = false)
        {
            try
            {
                File.Copy(srcFilePath, destFilePath, overwrite);
            }
            catch (Exception) when (safe)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite)
        {
            return CopyFileAsync(srcFilePath, destFilePath, overwrite, CancellationToken.None);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite, CancellationToken token)
        {
            // Both streams are opened for asynchronous I/O with 4096-byte buffers and copied in
            // 81920-byte chunks. Without overwrite, CreateNew throws if the target exists. A
            // cancelled copy leaves a partly written destination file.
            using (var source = new FileStream(srcFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, 4096, true))
            using (var destination = new FileStream(destFilePath, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None, 4096, true))
                await source.CopyToAsync(destination, 81920, token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFileIfExist(string path, bool silent)
        {
            // Existence is checked first, so a missing file never reaches DeleteFile; silent only
            // covers failures of the delete itself.
            if (File.Exists(path))
                DeleteFile(path, silent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFile(string path)
        {
            // Not silent, so failures propagate.
            DeleteFile(path, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFile(string path, bool silent)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception) when (silent)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileAttributes GetFileAttributes(string path)
        {
            return File.GetAttributes(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFileAttributes(string path, FileAttributes newAttributes, bool silent = false)
        {
            try
            {
                File.SetAttributes(path, newAttributes);
            }
            catch (Exception) when (silent)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode)
        {
            // Append allows write access only, so it gets Write; every other mode gets ReadWrite.
            return OpenFile(path, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access)
        {
            // Opens exclusively: no other handle may share the file while this one is open.
            return OpenFile(path, mode, access, FileShare.None);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return OpenFile(path, mode, access, share, 4096, FileOptions.None);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            return new FileStream(path, mode, access, share, bufferSize, options);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile4Read(string path)
        {
            // Opens read-only while letting other handles keep reading and writing the file.
            return OpenFile(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile4Write(string path)
        {
            // Creates or truncates the file; other handles may only read it meanwhile.
            return OpenFile(path, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadAllText(string path, Encoding encoding = null)
        {
            // Defaults to UTF-8, though a byte-order mark in the file still decides the encoding.
            return File.ReadAllText(path, encoding ?? Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteAllText(string path, string content, Encoding encoding = null)
        {
            // With the default, Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllText(path, content, encoding ?? Encoding.UTF8);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxPathLength()
        {
            // Windows' MAX_PATH; other systems allow 4096.
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? 260 : 4096;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetRelatedPath(string path, string rootPath)
        {
            // Both paths are made absolute, and the root gets exactly one trailing separator so
            // that Uri treats it as a directory. For example, root C:\Data and path
            // C:\Data\Logs\a.txt give Logs\a.txt. A path outside the root yields leading ..
            // segments. Unescaping undoes the Uri percent-encoding of characters such as spaces.
            var root = new Uri(Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            return Uri.UnescapeDataString(root.MakeRelativeUri(new Uri(Path.GetFullPath(path))).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
