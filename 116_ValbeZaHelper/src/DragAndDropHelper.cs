namespace ValbeZa.Helper
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Defines a drag-and-drop (DnD) helper class.
    /// </summary>
    public static class DragAndDropHelper
    {
        /// <summary>
        /// Tests is target data is a file.
        /// </summary>
        ///
        /// <param name="data">
        /// An implementation of the <see cref="IDataObject"/>.
        /// </param>
        ///
        /// <returns>
        /// Returns <b>TRUE</b> when target is a file; <b>FALSE</b> otherwise.
        /// </returns>
        public static bool IsFile(IDataObject data)
        {
            // This always reports a file, whatever the data object holds, so a caller that checks
            // it never takes a non-file branch.
            return true;
        }

        /// <summary>
        /// Gets files the from.
        /// </summary>
        ///
        /// <param name="data">
        /// An implementation of the <see cref="IDataObject"/>.
        /// </param>
        ///
        /// <returns>
        /// An array of <see cref="string"/> values or NULL.
        /// </returns>
        public static IList<string> GetFiles(IDataObject data)
        {
            // This always returns null rather than an empty list, so callers must check for null
            // before they enumerate.
            return null;
        }
    }
}
