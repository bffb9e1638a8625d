using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.ScanningEscort.Operations;

namespace ValbeZa.API.ScanningEscort
{
    internal partial class ScanToolsViewEx<TOperationsProvider, TAddtOperationsProvider>
    {
        /// <summary>
        /// A selector in the middle column shown as a button whose menu holds the items.
        /// </summary>
        private OperationSelector<TOperationsProvider> AddOperation(string text, ToolStripItem[] menuItems)
        {
            var selector = new OperationSelector<TOperationsProvider> { Width = 36, Height = 24 };
            selector.ctx.Items.AddRange(menuItems);
            var button = new Button { Text = text, Dock = DockStyle.Fill, Name = "Op" + text, Padding = Padding.Empty };
            button.Click += (s, e) => OpButtonClick(selector, e);
            // The button stands in the selector's place; its menu picks the operation.
            foreach (Control control in selector.Controls)
                control.Visible = false;
            selector.Controls.Add(button);
            pnlComparations.Controls.Add(selector);
            return selector;
        }

        /// <summary>
        /// This view's own button: brackets and the operands (each series, a number).
        /// </summary>
        private static string GetButtonText()
        {
            return "()";
        }

        private ToolStripItem[] GetMenuItems()
        {
            var items = new List<ToolStripItem>
            {
                new ToolStripMenuItem("(", null, (s, e) => AddLexem(new ScanLexemOpenBracket { StringRepresentation = "(" })),
                new ToolStripMenuItem(")", null, (s, e) => AddLexem(new ScanLexemCloseBracket { StringRepresentation = ")" })),
                new ToolStripSeparator()
            };
            var operands = Enum.GetValues(typeof(ScanSerieType)).Cast<ScanSerieType>().Select(t => (ScanTool)new ScanToolSeries(null, null, t)).Concat(new[] { new ScanToolValue<double>() });
            items.AddRange(operands.Select(t => new ToolStripMenuItem(t is ScanToolValue ? Properties.Resources.Str_ScanningEscort_ValueNumber_NodeText ?? "Number" : t.TreeNodeText, null,
                (s, e) => AddLexem(t.GetComplexLexem()[0]))));
            return items.ToArray();
        }

        /// <summary>
        /// A line's text box offers the texts of the operands and operations as it is typed.
        /// </summary>
        private void DgvEntryEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (!(e.Control is TextBox box))
                return;
            var texts = new AutoCompleteStringCollection();
            texts.AddRange(_operationSelectors.SelectMany(o => o.ctx.Items.OfType<ToolStripMenuItem>()).Select(i => i.Text).ToArray());
            box.AutoCompleteCustomSource = texts;
            box.AutoCompleteSource = AutoCompleteSource.CustomSource;
            box.AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        /// <summary>
        /// A line's text edited is read back into its tool; a dropped tool's lexems become lines; Load adds the lines of
        /// pasted lexems, Save copies the lines' lexems.
        /// </summary>
        private void HookToolbox()
        {
            _dgvEntry.CellEndEdit += (s, e) =>
            {
                if (_dgvEntry.Rows[e.RowIndex].Tag is ScanTool tool)
                    UpdateToolStringRepresentation(_dgvEntry, tool);
            };
            _dgvEntry.RowsRemoved += DgvEntryRowsRemoved;
            _dgvEntry.DragEnter += DropDownFieldListDragEnter;
            _dgvEntry.DragDrop += DropDownFieldListDragDrop;
            _buttonLoad.Click += (s, e) => LoadToolsData();
            _buttonSave.Click += (s, e) =>
            {
                var xml = new StringWriter();
                new XmlSerializer(typeof(List<ScanLexem>)).Serialize(xml, GenerateLexems());
                Clipboard.SetText(xml.ToString());
            };
        }
    }
}
