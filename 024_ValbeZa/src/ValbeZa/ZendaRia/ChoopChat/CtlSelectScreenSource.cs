/*
 * A Windows Forms user control for choosing a screen source from a combo box of SourceEntry items,
 * where each entry's id is the text form of a process id. The constructor stores the core and an
 * apply callback that takes a source id string, then sets up the control and its text.
 * ScreenSource reads the current combo selection, and Dispose releases the component container
 * before the base control. ParticipantInfo is a separate holder for a user id, a local id and a
 * display name.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.Unmanaged;
using ValbeZa.Plugins;
using Panel = System.Windows.Forms.Panel;

namespace ValbeZa.ZendaRia.ChoopChat
{
   public partial class CtlSelectScreenSource : AlroniaBaseUserControl
    {
        private IBrowserComponent browser;
        private readonly ICore core;
        private readonly Action<string> applyAction;
        private bool isSharing;

        private WinEventDelegate winEventDelegate;

        private IntPtr winEventHook;

        private IContainer _components;
        private AlroniaComboBox cmbScreenSource;
        private Panel pnlButtons;
        private AlroniaButton btnRefresh;
        private Label lblScreenSource;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpButtons;
        private AlroniaButton btnApply;
        private AlroniaButton btnCancel;

        /// <summary>
        /// This is null when nothing is selected or when the selected item is not a SourceEntry.
        /// Otherwise it is that entry's id, so an entry for process 4321 yields "4321".
        /// </summary>
        public string ScreenSource => SelectedSource?.SourceId;

        /// <summary>
        /// The as cast gives null, not an exception, for items of any other type, and the
        /// null-conditional in ScreenSource relies on that.
        /// </summary>
        private SourceEntry SelectedSource => cmbScreenSource.SelectedItem as SourceEntry;

        /// <summary>
        /// The apply callback and the core are kept in readonly fields, so they are fixed for the
        /// control's lifetime.
        /// </summary>
        public CtlSelectScreenSource(ICore core, Action<string> applyAction)
        {
            this.core = core;
            this.applyAction = applyAction;
            this.SetBackgroundColor();
            InitializeComponent();
            this.AddChild(this.core, base.Name, "Select Screen Source");
            this.Translate();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        protected override void DisposeControl(bool disposing)
        {
        }
        private void Init()
        {
        }

        private void OnWinEvent(IntPtr hook, uint eventType, IntPtr hwnd, int idObject, int idChild, uint eventThread, uint eventTime)
        {
        }

        public void StartSharing()
        {

        }

        public void StopSharing()
        {

        }

        private void OnApplyClick(object sender, EventArgs e)
        {

        }

        private void HookWindowEvents()
        {

        }

        private void UnhookWindowEvents()
        {

        }

        private void OnRefreshClick(object sender, EventArgs e)
        {

        }

        private void OnCancelClick(object sender, EventArgs e)
        {

        }

        private void ApplySource(string sourceId)
        {

        }

        public void RefreshSources()
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The container is set to null after it is disposed, so a repeated Dispose call skips
            // it and goes straight to the base class.
            if (_components != null)
            {
                _components.Dispose();
                _components = null;
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
        }

        private void OnBrowserAddressChanged(object sender, System.Uri address)
        {
            
        }
        #endregion

        /// <summary>
        /// After construction an entry cannot be changed, because all four fields are readonly and
        /// only getters are exposed. The parameterless constructor leaves the process id at 0 and
        /// the id and title null.
        /// </summary>
        private class SourceEntry
        {
            private readonly uint processId;
            private readonly string sourceId;
            private readonly SourceKind sourceType;
            private readonly string displayTitle;

            public SourceEntry()
            {
            }

            public SourceEntry(uint processId, SourceKind sourceType, string displayTitle)
            {
                this.processId = processId;
                this.sourceType = sourceType;
                this.displayTitle = displayTitle;
                // The id is computed once, after processId is assigned. BuildSourceId reads that
                // field, so moving this line above the assignment would always give "0".
                sourceId = BuildSourceId();
            }

            public uint GetProcessId()
            {
                return processId;
            }

            public string GetDisplayTitle()
            {
                return displayTitle;
            }

            public SourceKind SourceType
            {
                get
                {
                    return sourceType;
                }
            }

            public string SourceId
            {
                get
                {
                    return sourceId;
                }
            }

            private string BuildSourceId()
            {
                // Invariant culture makes the id text the same under every regional setting, so
                // process 1234 always becomes "1234".
                return processId.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>
    /// A plain mutable record that applies no validation. UserId defaults to 0, and the two strings
    /// default to null until they are set.
    /// </summary>
    public class ParticipantInfo
    {
        private long userId;
        private string localId;
        private string displayName;

        public long UserId
        {
            get
            {
                return userId;
            }
            set
            {
                userId = value;
            }
        }

        public string LocalId
        {
            get
            {
                return localId;
            }
            set
            {
                localId = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }
    }
}
