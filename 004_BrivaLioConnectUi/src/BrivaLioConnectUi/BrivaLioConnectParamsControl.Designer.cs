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
        private AgenaRadioButton radioButton1;
        private NTextBox textBox1;
        private AgenaRadioButton radioButton2;
        private AgenaRadioButton radioButton3;
        private NTextBox textBox2;
        private TableLayoutPanel tableLayoutPanel;
        private NCheckBox checkBox;
        private AgenaComboBox comboBox;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName] private GetQuotesMethod GetQuotesMethodValue()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]private void SetQuotesMethodValue(GetQuotesMethod value)
        {
        }
    }
}
