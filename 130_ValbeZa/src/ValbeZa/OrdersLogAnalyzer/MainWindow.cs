using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.OrdersLogAnalyzer
{
    /// <summary>
    /// Shows the records of an imported orders log in a grid, one row per record.
    /// </summary>
    internal partial class MainWindow : Form
    {
        private readonly LogsImporter _importer = new LogsImporter();
        private bool _localizedColumnsLoaded;

        public MainWindow()
        {
            InitializeComponent();
        }

        public List<OrdersLogRecord> Records { get; private set; } = new List<OrdersLogRecord>();

        /// <summary>
        /// Imports the log file and shows its records; the title names the file.
        /// </summary>
        public void OpenLog(string fileName)
        {
            if (!_localizedColumnsLoaded && Path.GetExtension(fileName) == ".xlsx")
            {
                // Excel headers are matched against the localized headers of the grid's columns,
                // which are in the order the importer maps them to fields.
                _importer.LoadLocalizedColumns(dgvLog.Columns.Cast<DataGridViewColumn>().ToArray());
                _localizedColumnsLoaded = true;
            }

            Records = _importer.Import(fileName);
            dgvLog.DataSource = Records;
            Text = @"Orders Log Analyzer - " + fileName;
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = LogsImporter.FileFilter })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenLog(dialog.FileName);
            }
        }

        private void OnExitClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
