using System;
using System.IO;
using System.Windows.Forms;

namespace ValbeZa.Services
{
    /// <summary>
    /// Dialog helpers of the GUI handlers.
    /// </summary>
    internal static class HandlerUtil
    {
        /// <summary>
        /// The file chosen in the last open-file dialog that the user confirmed.
        /// </summary>
        public static object OpenFileDialogDefaultReturnValue { get; private set; }

        /// <summary>
        /// Shows an open-file dialog; a confirmed existing file runs onSelected, a confirmed name of a file
        /// that does not exist runs onMissing.
        /// </summary>
        public static void OpenFileDialog(OpenFileDialogParams parameters, Action onSelected, Action onMissing)
        {
            using (var dialog = new OpenFileDialog { Filter = parameters.Filter, Title = parameters.Title, CheckFileExists = false })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                OpenFileDialogDefaultReturnValue = dialog.FileName;
                if (File.Exists(dialog.FileName))
                    onSelected();
                else
                    onMissing();
            }
        }
    }
}
