using System.Text;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public static class FileSystemHelper
    {
        public static void Delete2RecycleBin(string path)
        {

        }

        public static void MoveFileViaExplorer(string source, string dest)
        {
        }

        /// <summary>
        /// Always returns null, whatever the path.
        /// </summary>
        public static string[] ReadEndStrings(string path, long numberOfStrings, Encoding encoding)
        {
            return null;
        }

        /// <summary>
        /// Always returns null, so callers must handle a null path.
        /// </summary>
        public static string CombineWorkspacePath(string workspaceName, params string[] path)
        {
            return null;
        }

        public static string GetWorkspaceNameOnly(string workspacePath)
        {
            return null;
        }
    }
}
