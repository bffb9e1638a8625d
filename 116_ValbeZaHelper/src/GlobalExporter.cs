using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using CsvHelper;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Helper
{
    public static class GlobalExporter
    {
        public static bool CheckExcelInstalled()
        {
            return true;
        }

        public static bool CheckWordInstalled()
        {
            return true;
        }

        private static bool IsApplicationInstalled(String progId)
        {
            return true;
        }

        /// <summary>
        /// Takes an ISynchronizeInvoke so the work can be marshalled back to a UI thread, and
        /// reports failures through the logger.
        /// </summary>
        public static void Export2ExcelAsync(object[,] data, ISynchronizeInvoke synchronize, Action<Exception> logger)
        {
        }

        /// <summary>
        /// The export overloads share the object[,] shape as their common input.
        /// </summary>
        public static object[,] GetData2Export(DataGridView dgv)
        {
            return null;
        }

        public static object[,] Convert2Matrix(List<List<object>> exportData)
        {
            return null;
        }

        public static void Export2Csv(object[,] data)
        {
        }

        public static void Export2Csv(object[,] data, IWin32Window dlgParent)
        {
        }

        public static void Export2Csv(object[,] data, string filePath)
        {
        }

        /// <summary>
        /// The overloads take increasingly specific arguments: none, a dialog parent, a file path,
        /// then a path plus a delimiter.
        /// </summary>
        public static void Export2Csv(object[,] data, string filePath, char delimiter)
        {
        }

        public static void Export2Excel(object[,] data, ICore core)
        {
        }

        public static void Export2ExcelAsync(object[,] data, ICore core)
        {
        }

        public static void Export2ExcelAsync(List<List<object>> exportData, ICore core)
        {
        }

        public static void Export2ExcelAsync(DataGridView dgv, ICore core)
        {
        }
    }
}
