using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Repositories
{
    /// <summary>
    /// Error messages of the editors.
    /// </summary>
    internal static class RepositoryMessageDialogs
    {
        /// <summary>
        /// Writes the error line to the trace and shows it; true once it has been told.
        /// </summary>
        public static bool WriteErrorLineOrShowMessage(string text, string caption)
        {
            Trace.TraceError("{0}: {1}", caption, text);
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }
    }
}

namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// Colours of the scan tools' cells.
    /// </summary>
    internal static class ChartRenderer
    {
        /// <summary>
        /// A value tool's colour: black once its value type is set, red while it is not.
        /// </summary>
        public static Color GetColor(bool isSet)
        {
            return isSet ? Color.Black : Color.Red;
        }
    }
}
