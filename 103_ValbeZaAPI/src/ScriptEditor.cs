using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.ScriptControl;

namespace ValbeZa.API
{
    public class ScriptEditor : AlroniaBaseUserControl, ICodeEditor, IManager
    {
        #region Fields

        /// <summary>
        /// Readonly, so it is assigned only in the constructor, after InitializeComponent.
        /// </summary>
        private readonly IScriptManager scriptmanager;
        private IContainer components;
        private ScriptCodeControl _Codecontrol;

        #endregion

        #region Constructor

        public ScriptEditor(IScriptManager scriptManager)
        {
            InitializeComponent();
            this.scriptmanager = scriptManager;

            // The handlers must be attached after InitializeComponent. The constructor never
            // assigns _Codecontrol itself, so += on a still-null field would throw
            // NullReferenceException.
            _Codecontrol.CaretChanged += CodeControl_CaretChanged;
            _Codecontrol.FileOpened += CodeControl_FileOpened;
            _Codecontrol.FileClosed += CodeControl_FileClosed;
            _Codecontrol.FileModified += CodeControl_FileModified;
        }

        #endregion

        private void CodeControl_CaretChanged(object sender, System.EventArgs e)
        {
        }

        private void CodeControl_FileOpened(object sender, System.EventArgs e)
        {
        }

        private void CodeControl_FileClosed(object sender, System.EventArgs e)
        {
        }

        private void CodeControl_FileModified(object sender, System.EventArgs e)
        {
        }

        #region ICodeEditor Members

        public IEnumerable<string> OpenedCodeFiles
        {
            get { return null; }
        }

        public void StartEditFile(string file)
        {
        }

        public void StartEditingFile(string file, string context)
        {
        }

        #endregion

        #region IManager Members

        public void CloseAllOpenedFiles()
        {
        }

        private void _Codecontrol_FileClosed(object sender, DocumentEventArgs e)
        {
        }

        private void _Codecontrol_FileOpened(object sender, DocumentEventArgs e)
        {
        }

        private void _Codecontrol_CaretChanged(object sender, System.EventArgs e)
        {
        }

        private void _Codecontrol_FileModified(object sender, System.EventArgs e)
        {
        }

        public void UpdateLastBuildDll()
        {
        }

        public void UpdateReferences()
        {
        }

        private void _Codecontrol_BuildingCodeFilesConfirm(object sender, System.EventArgs e)
        {
        }

        #endregion

        public override void OnClosed()
        {
        }

        public bool BuildWithDebugInfo
        {
            get { return true; }
            set { }
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }
}
