using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort.Operations
{
    /// <summary>
    /// The new() constraint lets the selector create its own provider, so a single generic type
    /// fixes which operator family it lists.
    /// </summary>
    internal class OperationSelector<TProvider> : AlroniaBaseUserControl where TProvider : IOperationsProvider, new()
    {
        private readonly IOperationsProvider _operationsProvider;

        private IContainer components;
        private AlroniaComboBox opCombo;
        private CtlCount ctlCount;

        public event EventHandler OperationChanged;

        public OperationSelector()
        {
        }

        /// <summary>
        /// Builds the selector with an existing lexem as its starting operation.
        /// </summary>
        public OperationSelector(ScanLexem lexem)
        {
        }

        /// <summary>
        /// Read-only; the selected operation is exposed as a lexem built from the combo choice and
        /// the count.
        /// </summary>
        public ScanLexem Operation { get; }

        private string GetCurrentOperationName()
        {
            return null;
        }

        private void opCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ctlCount_NeedHide(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
