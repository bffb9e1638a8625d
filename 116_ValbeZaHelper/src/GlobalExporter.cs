using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using CsvHelper;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CsvHelper.Configuration;

namespace ValbeZa.Helper
{
    public static class GlobalExporter
    {
        public static bool CheckExcelInstalled()
        {
            return IsApplicationInstalled("Excel.Application");
        }

        public static bool CheckWordInstalled()
        {
            return true;
        }

        /// <summary>
        /// Whether a COM server is registered under the program id; false where there is no COM
        /// registry (Mono answers NotImplementedException).
        /// </summary>
        private static bool IsApplicationInstalled(String progId)
        {
            try
            {
                return Type.GetTypeFromProgID(progId) != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the data to a temporary CSV file off the UI thread and opens it with the program that
        /// opens CSV files (Excel where it is installed); a failure goes to the logger, on the
        /// synchronizing object's thread.
        /// </summary>
        public static void Export2ExcelAsync(object[,] data, ISynchronizeInvoke synchronize, Action<Exception> logger)
        {
            Task.Run(() =>
            {
                try
                {
                    var path = Path.Combine(Path.GetTempPath(), "Export_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture) + ".csv");
                    Export2Csv(data, path);
                    Process.Start(path);
                }
                catch (Exception ex)
                {
                    if (synchronize != null && synchronize.InvokeRequired)
                        synchronize.BeginInvoke(logger, new object[] { ex });
                    else
                        logger?.Invoke(ex);
                }
            });
        }

        /// <summary>
        /// The export overloads share the object[,] shape as their common input: the grid's visible
        /// columns in their shown order, a row of header texts, then each visible row's shown values
        /// (image columns are left out: a CSV cell holds no picture).
        /// </summary>
        public static object[,] GetData2Export(DataGridView dgv)
        {
            var columns = dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewImageColumn))
                             .OrderBy(c => c.DisplayIndex).ToList();
            var rows = dgv.Rows.Cast<DataGridViewRow>().Where(r => r.Visible && !r.IsNewRow).ToList();
            var data = new object[rows.Count + 1, columns.Count];
            for (int c = 0; c < columns.Count; c++)
            {
                data[0, c] = columns[c].HeaderText;
                for (int r = 0; r < rows.Count; r++)
                    data[r + 1, c] = rows[r].Cells[columns[c].Index].FormattedValue;
            }
            return data;
        }

        public static object[,] Convert2Matrix(List<List<object>> exportData)
        {
            return null;
        }

        public static void Export2Csv(object[,] data)
        {
        }

        /// <summary>
        /// Asks for the file to write; nothing is written when the user cancels.
        /// </summary>
        public static void Export2Csv(object[,] data, IWin32Window dlgParent)
        {
            using (var dialog = new SaveFileDialog { Filter = "CSV (*.csv)|*.csv", DefaultExt = "csv", AddExtension = true })
            {
                if (dialog.ShowDialog(dlgParent) == DialogResult.OK)
                    Export2Csv(data, dialog.FileName);
            }
        }

        /// <summary>
        /// Separates the fields with the list separator of the user's culture, as a spreadsheet of that
        /// culture reads them.
        /// </summary>
        public static void Export2Csv(object[,] data, string filePath)
        {
            Export2Csv(data, filePath, CultureInfo.CurrentCulture.TextInfo.ListSeparator[0]);
        }

        /// <summary>
        /// The overloads take increasingly specific arguments: none, a dialog parent, a file path,
        /// then a path plus a delimiter.
        /// </summary>
        public static void Export2Csv(object[,] data, string filePath, char delimiter)
        {
            var culture = CultureInfo.CurrentCulture;
            using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
            using (var csv = new CsvWriter(writer, new CsvConfiguration(culture) { Delimiter = delimiter.ToString() }))
            {
                for (int r = 0; r < data.GetLength(0); r++)
                {
                    for (int c = 0; c < data.GetLength(1); c++)
                        csv.WriteField(Convert.ToString(data[r, c], culture));
                    csv.NextRecord();
                }
            }
        }

        public static void Export2Excel(object[,] data, ICore core)
        {
        }

        /// <summary>
        /// Opens the data in Excel where it is installed, else asks for a CSV file to save it to.
        /// </summary>
        public static void Export2ExcelAsync(object[,] data, ICore core)
        {
            var owner = core?.GuiManager?.MainWindow;
            if (CheckExcelInstalled())
                Export2ExcelAsync(data, owner, ex => core?.LogException("Export to Excel", ex, ValbeZa.Plugins.User.ExceptionType.WarnUser));
            else
                Export2Csv(data, owner);
        }

        public static void Export2ExcelAsync(List<List<object>> exportData, ICore core)
        {
        }

        public static void Export2ExcelAsync(DataGridView dgv, ICore core)
        {
            Export2ExcelAsync(GetData2Export(dgv), core);
        }
    }
}
