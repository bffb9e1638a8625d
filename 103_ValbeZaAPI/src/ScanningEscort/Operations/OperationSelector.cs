/*
 * A small control that pairs a combo of one provider's operation names with a CtlCount, which
 * shows only for operations that take a count. TProvider supplies the names, the default and the
 * conversions to and from lexems. The selector hands back the built lexem through Operation and
 * raises OperationChanged when the combo selection changes or the count's editing ends.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort.Operations
{
    internal class OperationSelector<TProvider> : AlroniaBaseUserControl where TProvider : IOperationsProvider, new()
    {
        private readonly IOperationsProvider _operationsProvider;

        private IContainer components;
        private AlroniaComboBox opCombo;
        private CtlCount ctlCount;

        public event EventHandler OperationChanged;

        /// <summary>
        /// The operations' menu, which the selector's toolbox button opens below it.
        /// </summary>
        internal readonly ContextMenuStrip ctx = new ContextMenuStrip();

        public OperationSelector()
        {
            _operationsProvider = new TProvider();
            InitializeComponent();
            opCombo.Items.AddRange(_operationsProvider.GetOperationsNames().Cast<object>().ToArray());
            // Setting SelectedItem raises SelectedIndexChanged, which sets the count's visibility;
            // no outside handler of OperationChanged can be attached yet.
            opCombo.SelectedItem = _operationsProvider.GetDefaultOperationName();
        }

        public OperationSelector(ScanLexem lexem)
            : this()
        {
            // A lexem the provider cannot name falls back to the default operation.
            opCombo.SelectedItem = _operationsProvider.GetOperationNameFromLexem(lexem) ?? _operationsProvider.GetDefaultOperationName();
            if (_operationsProvider.IsLexemProvideCount(lexem))
                ctlCount.Count = _operationsProvider.GetCountFromLexem(lexem);
        }

        /// <summary>
        /// A new lexem is built on each read. Providers without counts ignore the count, and for
        /// the providers here a missing selection gives null.
        /// </summary>
        public ScanLexem Operation { get { return _operationsProvider.CreateLexem(GetCurrentOperationName(), ctlCount.Count); } }

        private string GetCurrentOperationName()
        {
            return opCombo.SelectedItem as string;
        }

        /// <summary>
        /// The bar count shows for the operations that have one.
        /// </summary>
        private void opCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ctlCount.Visible = _operationsProvider.IsOperationHaveCount(GetCurrentOperationName());
            OperationChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The count was left: it is the operation's now.
        /// </summary>
        private void ctlCount_NeedHide(object sender, EventArgs e)
        {
            OperationChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both controls dock left. opCombo is added last, so it is docked first and sits leftmost,
        /// with the count to its right.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            opCombo = new AlroniaComboBox { Editable = false, Dock = DockStyle.Left, Width = 70, Name = "opCombo" };
            ctlCount = new CtlCount { Dock = DockStyle.Left, Visible = false };
            opCombo.SelectedIndexChanged += opCombo_SelectedIndexChanged;
            ctlCount.NeedHide += ctlCount_NeedHide;
            Controls.Add(ctlCount);
            Controls.Add(opCombo);
            Name = "OperationSelector";
            Size = new System.Drawing.Size(122, 24);
        }
    }
}
