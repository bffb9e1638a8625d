/*
 * A popup editor for an advanced calculation tool. It places a ScanToolsViewEx grid in the editor
 * panel and fills it with the tool's lexems when the popup loads. On OK it commits pending edits,
 * builds a tool with GenerateScanTool and, if Validate accepts it, copies that tool's string into
 * the edited tool and raises ReloadRequired. Restore loads a lexem list from a dialog into the
 * same grid. Dispose releases the grid before the base view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Operations;

namespace ValbeZa.API.ScanningEscort.Popups
{
    internal partial class ScanToolAdvCalculationView : ScanToolPopupView
    {
        /// <summary>
        /// The calculation's lines: the advanced tools view, shown in the editor.
        /// </summary>
        private readonly ScanToolsViewEx<ArifmeticOperationsProvider, ArifmeticOperationsProvider> _dgvEditProxy = null;
        private readonly bool _allowEdit = false;

        private ScanToolAdvCalculation _tool;

        [Obsolete("Only for Designer purposes")]
        public ScanToolAdvCalculationView()
            : this(new ScanToolAdvCalculation(), null, null)
        {
        }

        public ScanToolAdvCalculationView(ScanToolAdvCalculation tool, ScanToolPropertyGrid propertyGrid, ICore core)
        {
            InitializeComponent();

            _tool = tool;
            _editorPropertyGrid = propertyGrid;
            _core = core;
            // The grid gets the same core and property grid as the popup; Dock Fill with AutoSize
            // off lets the editor panel set its size.
            _dgvEditProxy = new ScanToolsViewEx<ArifmeticOperationsProvider, ArifmeticOperationsProvider>(core, propertyGrid) { Dock = DockStyle.Fill, AutoSize = false };
            _pnlEditor.Controls.Add(_dgvEditProxy);
        }

        protected override void OnLoad(EventArgs e)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            _dgvEditProxy.ApplyLexems(_tool.GetComplexLexem(), true);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public override ScanTool ScanTool { get { return _tool; } }

        public override void CommitAllEditings()
        {
            _dgvEditProxy.CommitAllEditings();
        }

        private void RefreshView(object sender, EventArgs e)
        {
            _dgvEditProxy.ApplyLexems(GenerateScanTool().Lexems, true);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Committing first makes a dropdown value still being edited part of the generated
            // tool.
            CommitAllEditings();
            var st = GenerateScanTool();

            // The edited tool object is kept and only its string is replaced, so the grid row that
            // holds it sees the change. When validation fails, nothing is written and no reload is
            // raised.
            if (Validate(st))
            {
                _tool.ToolString = st.ToolString;
                RaiseReloadRequired(this);
            }
        }

        protected override void PerformRestoreBackupData()
        {
            using (var dlg = new LoadDataDialog())
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    CommitAllEditings();

                    // The restored lexems are appended after the grid's existing rows; the grid is
                    // not cleared first.
                    var data = dlg.ToolData.DeserializeForScanTools<List<ScanLexem>>();
                    _dgvEditProxy.ApplyLexems(data, true);
                }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseEditor();
        }

        #region IDispose Support

        /// <summary>
        /// Releases the proxy entry view and then the base view's child components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grid is released here and then the base view disposes its child components.
                var proxy = _dgvEditProxy as IDisposable;
                if (proxy != null)
                    proxy.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion IDispose Support
    }
}
