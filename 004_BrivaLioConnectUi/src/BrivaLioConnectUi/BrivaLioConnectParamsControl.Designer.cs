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
