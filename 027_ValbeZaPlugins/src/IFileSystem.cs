/*
 * Gathers file and directory work behind one interface that returns System.IO types such as
 * DirectoryInfo, FileInfo, FileAttributes and Stream. Members fall into directory, basic file,
 * attribute, stream and utility groups. Several members take safe or silent flags, and their
 * defaults differ from member to member.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    public interface IFileSystem
    {
        #region Directory Operations

        bool IsDirectoryExists(string path);

        DirectoryInfo CreateDirectory(string path);

        DirectoryInfo GetParent(string path);

        string[] GetDirectories(string path);

        string[] GetFiles(string path);

        string[] GetFiles(string path, string pattern);

        string[] GetFiles(string path, string pattern, SearchOption option);

        bool IsDirectoryReadWriteAccessAllowed(string path);

        /// <summary>
        /// This overload and the next share their first three parameters. A call giving only the
        /// source and destination, or those plus a pattern, fits both equally and will not compile.
        /// Pass the fourth argument as a bool or a predicate, or name it as overwrite or
        /// overwritePredicate.
        /// </summary>
        void CopyDirectory(string sourceDir, string destinationDir, string filePattern = null,
            bool overwrite = true, bool recursive = true);

        /// <summary>
        /// Takes a two-string predicate instead of a fixed bool to decide overwriting. Passing null
        /// explicitly as the fourth argument selects this overload, since null does not convert to
        /// bool.
        /// </summary>
        void CopyDirectory(string sourceDir, string destinationDir, string filePattern = null,
            Func<string, string, bool> overwritePredicate = null, bool recursive = true);

        /// <summary>
        /// With no flags given, the delete is recursive and safe is true.
        /// </summary>
        void DeleteDirectory(string path, bool recursive = true, bool safe = true);

        #endregion

        #region File Basic Operations

        bool IsFileExists(string path);

        FileInfo GetFileInfo(string path);

        /// <summary>
        /// Here safe defaults to true, as in DeleteDirectory.
        /// </summary>
        long GetFileSize(string path, bool safe = true);

        string GetTempFile();

        /// <summary>
        /// Unlike GetFileSize and DeleteDirectory, safe defaults to false here, and overwrite has
        /// no default.
        /// </summary>
        void CopyFile(string srcFilePath, string destFilePath, bool overwrite, bool safe = false);

        Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite);

        Task CopyFileAsync(string srcFilePath, string destFilePath, bool overwrite, CancellationToken token);

        void DeleteFile(string path);

        /// <summary>
        /// Three deletes are declared: plain, with a silent flag, and an if-exists variant that
        /// also takes silent.
        /// </summary>
        void DeleteFile(string path, bool silent);

        void DeleteFileIfExist(string path, bool silent);

        #endregion

        #region File Attributes Operations

        FileAttributes GetFileAttributes(string path);

        /// <summary>
        /// silent defaults to false, so callers who want it quiet must ask.
        /// </summary>
        void SetFileAttributes(string path, FileAttributes newAttributes, bool silent = false);

        #endregion

        #region Stream Operations

        Stream OpenFile(string path, FileMode mode);

        Stream OpenFile(string path, FileMode mode, FileAccess access);

        Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// The fullest OpenFile overload; the shorter ones leave out share, buffer size and options
        /// in steps.
        /// </summary>
        Stream OpenFile(string path, FileMode mode, FileAccess access, FileShare share, Int32 bufferSize, FileOptions options);

        Stream OpenFile4Read(string path);

        Stream OpenFile4Write(string path);

        #endregion

        #region Utils

        /// <summary>
        /// encoding is optional and defaults to null; WriteAllText takes the same default.
        /// </summary>
        string ReadAllText(string path, System.Text.Encoding encoding = null);

        void WriteAllText(string path, string content, System.Text.Encoding encoding = null);

        int GetMaxPathLength();

        /// <summary>
        /// Takes the path first and the root path second.
        /// </summary>
        string GetRelatedPath(string path, string rootPath);

        #endregion
    }
}
