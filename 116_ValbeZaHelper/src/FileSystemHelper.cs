/*
 * Keeps one read control and one write control in static fields that the whole process shares.
 * SetFileStreamNotifier replaces both together, next to the static file and path methods.
 */
using System.Text;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public static class FileSystemHelper
    {
        /// <summary>
        /// Every caller sees these two fields. The last SetFileStreamNotifier call wins, and
        /// passing null clears a slot.
        /// </summary>
        private static Control _readNotifier;
        private static Control _writeNotifier;

        /// <summary>
        /// Registers the controls that show disk read and write activity (null, null clears them).
        /// </summary>
        public static void SetFileStreamNotifier(Control readNotifier, Control writeNotifier)
        {
            _readNotifier = readNotifier;
            _writeNotifier = writeNotifier;
        }

        public static void Delete2RecycleBin(string path)
        {

        }

        public static void MoveFileViaExplorer(string source, string dest)
        {
        }

        public static string[] ReadEndStrings(string path, long numberOfStrings, Encoding encoding)
        {
            return null;
        }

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
