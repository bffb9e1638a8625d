using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's indicator dialog (IChartManager.ShowEditIndicatorsWindow): the API manager's indicators on
    /// the left, the chart's on the right with the parameters of the one selected; OK gives the chart's new list,
    /// Cancel puts back the parameters changed in the grid of the chart's indicators.
    /// </summary>
    internal sealed class FrmEditIndicators : Form
    {
        private readonly IApiManager _apiManager;
        internal readonly ListBox lstAvailable = new ListBox { Dock = DockStyle.Fill, Sorted = true };
        internal readonly ListBox lstChart = new ListBox { Dock = DockStyle.Fill, FormattingEnabled = true };
        internal readonly PropertyGrid pgParameters = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        internal readonly Button btnAdd = new Button { Text = "Add >", Dock = DockStyle.Top };
        internal readonly Button btnRemove = new Button { Text = "< Remove", Dock = DockStyle.Top };
        internal readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button _btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        private readonly List<Action> _restore = new List<Action>();

        public FrmEditIndicators(IApiManager apiManager, IEnumerable<IIndicator> indicators)
        {
            _apiManager = apiManager;
            Text = "Indicators";
            Size = new Size(760, 460);
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOk;
            CancelButton = _btnCancel;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 2 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 36));
            var buttons = new Panel { Dock = DockStyle.Fill };
            buttons.Controls.Add(btnRemove);
            buttons.Controls.Add(btnAdd);
            var okCancel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            okCancel.Controls.Add(_btnCancel);
            okCancel.Controls.Add(btnOk);
            layout.Controls.Add(lstAvailable, 0, 0);
            layout.Controls.Add(buttons, 1, 0);
            layout.Controls.Add(lstChart, 2, 0);
            layout.Controls.Add(pgParameters, 3, 0);
            layout.Controls.Add(okCancel, 0, 1);
            layout.SetColumnSpan(okCancel, 4);
            Controls.Add(layout);

            foreach (var type in apiManager?.Indicator ?? Enumerable.Empty<Type>())
                lstAvailable.Items.Add(type.Name);
            foreach (var indicator in indicators ?? Enumerable.Empty<IIndicator>())
            {
                lstChart.Items.Add(indicator);
                KeepValues(indicator, 0);
            }
            FormClosed += (s, e) =>
            {
                if (DialogResult != DialogResult.OK)
                    _restore.ForEach(restore => restore());
            };
            btnAdd.Click += (s, e) => AddSelected();
            lstAvailable.DoubleClick += (s, e) => AddSelected();
            btnRemove.Click += (s, e) =>
            {
                if (lstChart.SelectedItem != null)
                    lstChart.Items.Remove(lstChart.SelectedItem);
            };
            lstChart.Format += (s, e) => e.Value = e.ListItem.GetType().Name;
            lstChart.SelectedIndexChanged += (s, e) => pgParameters.SelectedObject = lstChart.SelectedItem;
        }

        /// <summary>
        /// Keeps what the grid can change of the object (its browsable properties, and those of the values that the
        /// grid expands), so that a cancel puts back each value that differs; the innermost go back first.
        /// </summary>
        private void KeepValues(object owner, int depth)
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(owner, new Attribute[] { BrowsableAttribute.Yes }) ?? PropertyDescriptorCollection.Empty)
            {
                var value = property.GetValue(owner);
                if (value != null && depth < 3 && !property.PropertyType.IsValueType && !(value is string) && property.Converter.GetPropertiesSupported())
                    KeepValues(value, depth + 1);
                if (!property.IsReadOnly)
                    _restore.Add(() =>
                    {
                        if (!Equals(property.GetValue(owner), value))
                            property.SetValue(owner, value);
                    });
            }
        }

        /// <summary>
        /// The indicators on the chart's side, in their order.
        /// </summary>
        public IEnumerable<IIndicator> Indicators
        {
            get { return lstChart.Items.Cast<IIndicator>().ToList(); }
        }

        /// <summary>
        /// Creates the indicator selected on the left and puts it on the chart's side, its parameters shown.
        /// </summary>
        internal void AddSelected()
        {
            var indicator = lstAvailable.SelectedItem == null ? null : _apiManager.CreateIndicator((string)lstAvailable.SelectedItem);
            if (indicator == null)
                return;
            lstChart.SelectedIndex = lstChart.Items.Add(indicator);
        }
    }
}
