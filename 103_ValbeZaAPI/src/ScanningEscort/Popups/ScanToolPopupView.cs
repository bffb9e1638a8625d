using System;
using System.ComponentModel;
using System.Windows.Forms;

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
        }

        protected ScanToolPopupView(ScanTool tool, ScanToolPropertyGrid propertyGrid)
        {
        }

        /// <summary>
        /// Hidden from the property browser and from designer serialization so the designer never
        /// writes the tool into generated code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ScanTool ScanTool { get; }

        protected ScanToolPropertyGrid PropertyGrid { get; }

        protected ScanTool ToolCopy { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScanToolPopupHost<ScanToolPopupView> Host { get; set; }

        protected void FireScanToolChanged()
        {
        }

        protected void FireCloseRequest()
        {
        }

        public virtual void CommitAllEditings()
        {
        }

        /// <summary>
        /// Returning true marks every dialog key as handled, so the base dialog-key processing
        /// never runs for this control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }

        protected virtual void PerformRestoreBackupData()
        {
        }
    }
}
