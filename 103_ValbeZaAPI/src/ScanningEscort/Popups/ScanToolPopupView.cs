using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort.Popups
{
    /// <summary>
    /// Popup content that edits a ScanTool; ScanToolChanged and CloseRequest let the hosting popup
    /// react without holding a reference back to this control.
    /// </summary>
    internal class ScanToolPopupView : UserControl, IToolPopupHostedControl<ScanToolPopupView>
    {
        public event EventHandler<EventArgs> ScanToolChanged;
        public event EventHandler<EventArgs> CloseRequest;

        private readonly ScanTool _tool;
        private readonly ScanToolPropertyGrid _propertyGrid;

        /// <summary>
        /// Parameterless constructor kept for the forms designer; the Obsolete mark warns callers
        /// off it in code.
        /// </summary>
        [Obsolete("Only for Designer purposes")]
        public ScanToolPopupView()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected ScanToolPopupView(ScanTool tool, ScanToolPropertyGrid propertyGrid)
        {
            _tool = tool;
            _propertyGrid = propertyGrid;
        }

        /// <summary>
        /// The grid that shows the settings of the tool being edited.
        /// </summary>
        protected ScanToolPropertyGrid _editorPropertyGrid;

        protected ICore _core;

        /// <summary>
        /// The grid a tool was last dragged from.
        /// </summary>
        protected DataGridView sendingGridView;

        /// <summary>
        /// The edited tool changed: the same event as ScanToolChanged.
        /// </summary>
        public event EventHandler<EventArgs> ReloadRequired
        {
            add { ScanToolChanged += value; }
            remove { ScanToolChanged -= value; }
        }

        /// <summary>
        /// Hidden from the property browser and from designer serialization so the designer never
        /// writes the tool into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ScanTool ScanTool { get { return _tool; } }

        protected ScanToolPropertyGrid PropertyGrid { get { return _propertyGrid ?? _editorPropertyGrid; } }

        protected ScanTool ToolCopy { get { return ScanTool?.Clone() as ScanTool; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScanToolPopupHost<ScanToolPopupView> Host { get; set; }

        protected void FireScanToolChanged()
        {
            ScanToolChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void FireCloseRequest()
        {
            CloseRequest?.Invoke(this, EventArgs.Empty);
        }

        protected void RaiseReloadRequired(object sender)
        {
            FireScanToolChanged();
        }

        protected void CloseEditor()
        {
            FireCloseRequest();
        }

        /// <summary>
        /// Shows the tool's settings in the editor's grid.
        /// </summary>
        /// <summary>
        /// Whether the grid a tool was last dragged from holds a tool in its current row.
        /// </summary>
        protected bool IsLastDraggedScanToolSelectable()
        {
            return sendingGridView?.CurrentRow?.Tag is ScanTool;
        }

        protected void UpdateLastSelectedScanTool(ScanTool tool)
        {
            _editorPropertyGrid?.SetCurrentTool(null, tool, true);
        }

        /// <summary>
        /// Whether the tool is whole: its own check, then its lexem's; otherwise the reason is shown.
        /// </summary>
        protected bool Validate(ScanTool tool)
        {
            string message;
            try
            {
                if (tool.IsValid(out message))
                    tool.GetLexem().Verify();
            }
            catch (ApplicationException ex)
            {
                message = ex.Message;
            }
            if (message == null)
                return true;
            MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Shows the edited tool's settings in the editor's grid.
        /// </summary>
        public void Initialize()
        {
            UpdateLastSelectedScanTool(ScanTool);
        }

        public virtual void CommitAllEditings()
        {
        }

        /// <summary>
        /// Esc closes the editor without changing the tool; the other keys go on as usual.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                CloseEditor();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected virtual void PerformRestoreBackupData()
        {
        }
    }
}
