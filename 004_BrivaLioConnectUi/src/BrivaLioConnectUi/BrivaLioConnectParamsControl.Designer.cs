using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System.Runtime.CompilerServices;

namespace BrivaLioConnectUi
{
    partial class BrivaLioConnectParamsControl
    {
        private IContainer components;
        private Panel panelMain;
        private AlroniaRadioButton radioButton1;
        private NTextBox textBox1;
        private AlroniaRadioButton radioButton2;
        private AlroniaRadioButton radioButton3;
        private NTextBox textBox2;
        private TableLayoutPanel tableLayoutPanel;
        private NCheckBox checkBox;
        private AlroniaComboBox comboBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            panelMain = new Panel { Dock = DockStyle.Fill };
            tableLayoutPanel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            textBox1 = new NTextBox { Name = "textBox1", Width = 160, TabIndex = 0 };
            textBox2 = new NTextBox { Name = "textBox2", Width = 160, TabIndex = 1 };
            textBox2.Mask = TextMaskFormat.Password;
            comboBox = new AlroniaComboBox { Name = "comboBox", Width = 160, TabIndex = 2 };
            foreach (GetQuotesMethod method in System.Enum.GetValues(typeof(GetQuotesMethod)))
                comboBox.Items.Add(new NListBoxItem(method));
            comboBox.SelectedItem = comboBox.Items[0];
            radioButton1 = new AlroniaRadioButton();
            radioButton2 = new AlroniaRadioButton();
            radioButton3 = new AlroniaRadioButton();
            checkBox = new NCheckBox();
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(new Label { Text = "User name:", AutoSize = true }, 0, 0);
            tableLayoutPanel.Controls.Add(textBox1, 1, 0);
            tableLayoutPanel.Controls.Add(new Label { Text = "Password:", AutoSize = true }, 0, 1);
            tableLayoutPanel.Controls.Add(textBox2, 1, 1);
            tableLayoutPanel.Controls.Add(new Label { Text = "Quotes:", AutoSize = true }, 0, 2);
            tableLayoutPanel.Controls.Add(comboBox, 1, 2);
            panelMain.Controls.Add(tableLayoutPanel);
            Controls.Add(panelMain);
            Size = new System.Drawing.Size(300, 100);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName] private GetQuotesMethod GetQuotesMethodValue()
        {
            return (comboBox.SelectedItem as NListBoxItem)?.Value is GetQuotesMethod method ? method : GetQuotesMethod.Last;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]private void SetQuotesMethodValue(GetQuotesMethod value)
        {
            foreach (NListBoxItem item in comboBox.Items)
                if (Equals(item.Value, value))
                    comboBox.SelectedItem = item;
        }
    }
}
