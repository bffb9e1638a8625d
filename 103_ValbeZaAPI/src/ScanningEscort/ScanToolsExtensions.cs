using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Helpers of the scan tool editors.
    /// </summary>
    internal static class ScanToolsExtensions
    {
        /// <summary>
        /// Scan lexems from their XML (as a scan state writes them); a list of tools is made from such lexems.
        /// </summary>
        public static T DeserializeForScanTools<T>(this string data)
        {
            if (typeof(T) == typeof(List<ScanTool>))
                return (T)(object)data.DeserializeForScanTools<List<ScanLexem>>().Select(l => ScanTool.FromLexem(null, l)).ToList();
            using (var reader = new StringReader(data))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>
        /// Commits the grid's pending cell edit.
        /// </summary>
        public static void MakeEditableDgvConsistent(this DataGridView dataGridView)
        {
            if (dataGridView == null || !dataGridView.IsCurrentCellDirty)
                return;
            dataGridView.EndEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    /// <summary>
    /// Helpers of the tools views.
    /// </summary>
    internal static class ScanToolsViewExtensions
    {
        /// <summary>
        /// Whether the value lies from the first bound to the second, both included.
        /// </summary>
        public static bool IsBetween(this int value, int from, int to)
        {
            return value >= from && value <= to;
        }

        /// <summary>
        /// Holds the grid's layout and painting until the result is disposed; then the grid is drawn once.
        /// </summary>
        public static IDisposable SuspendRepaint(this DataGridView dataGridView)
        {
            dataGridView.SuspendLayout();
            return new RepaintResumer(dataGridView);
        }

        private sealed class RepaintResumer : IDisposable
        {
            private readonly DataGridView _dataGridView;

            public RepaintResumer(DataGridView dataGridView)
            {
                _dataGridView = dataGridView;
            }

            public void Dispose()
            {
                _dataGridView.ResumeLayout();
                _dataGridView.Invalidate();
            }
        }
    }

    /// <summary>
    /// Asks for a tool's data (its lexems' XML) to restore.
    /// </summary>
    internal sealed class LoadDataDialog : Form
    {
        private readonly TextBox _data = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Both, Name = "Data" };

        public LoadDataDialog()
        {
            Text = "Load data";
            Size = new System.Drawing.Size(420, 300);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(_data);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ToolData
        {
            get { return _data.Text; }
        }
    }
}
