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
    /// <summary>
    /// Wraps file and directory operations behind the plugin interface; several members take a safe
    /// or silent flag to suppress errors.
    /// </summary>
    internal sealed class FileSystem : IFileSystem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDirectoryExists(string path)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryInfo CreateDirectory(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryInfo GetParent(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetDirectories(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path, string pattern)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetFiles(string path, string pattern, SearchOption option)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsDirectoryReadWriteAccessAllowed(string path)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyDirectory(string sourceDir, string destinationDir, string filePattern, bool overwrite, bool recursive)
        {

        }

        /// <summary>
        /// The predicate receives source and destination paths and decides per file whether to
        /// overwrite.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyDirectory(string sourceDir, string destinationDir, string filePattern, Func<string, string, bool> overwritePredicate, bool recursive)
        {

        }

        /// <summary>
        /// Defaults to recursive and safe, so a failed delete does not throw unless the caller asks
        /// for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDirectory(string path, bool recursive = true, bool safe = true)
        {

        }

        /// <summary>
        /// Static so it can be used before an instance is available; isSafe defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        /// <summary>
        /// Return true if directory excists and readwrite allowed or
        /// creating file or emptyfile successfully or removing empty
        /// path successfully or directory is creted successfully
        /// </summary>
        public static bool EnsureDirectoryWritable(string directory, bool isSafe = false)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExecuteCommandlineApp(string arguments)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsFileExists(string path)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileInfo GetFileInfo(string path)
        {
            return null;
        }

        /// <summary>
        /// With safe left true, a lookup failure is not meant to throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetFileSize(string path, bool safe = true)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTempFile()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyFile(string srcFilePath, string destFilePath, bool overwrite, bool safe = false)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite, CancellationToken token)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFileIfExist(string path, bool silent)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFile(string path)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFile(string path, bool silent)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileAttributes GetFileAttributes(string path)
        {
            // Unlike the other members this one has no safe flag, so a missing file or denied
            // access throws from File.GetAttributes.
            return File.GetAttributes(path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetFileAttributes(string path, FileAttributes newAttributes, bool silent = false)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return null;
        }

        /// <summary>
        /// The fullest overload; the shorter ones take defaults for share, buffer size and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share, int bufferSize, FileOptions options)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile4Read(string path)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream OpenFile4Write(string path)
        {
            return null;
        }

        /// <summary>
        /// A null encoding lets the method pick its own default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ReadAllText(string path, Encoding encoding = null)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteAllText(string path, string content, Encoding encoding = null)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxPathLength()
        {
            return 0;
        }

        /// <summary>
        /// Gives path relative to rootPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetRelatedPath(string path, string rootPath)
        {
            return null;
        }
    }
}
