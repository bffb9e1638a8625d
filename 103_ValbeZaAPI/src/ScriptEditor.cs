/*
 * Hosts a ScriptCodeControl and a status strip as the script code editor, serving ICodeEditor and
 * IManager to the host. The constructor builds the controls, then routes the code control's caret,
 * open, close and modify events to handlers that each rewrite the single status label. Modified
 * files are written through the script manager and marked saved, both on close and in the
 * build-confirm handler. Callers can open a file, jump to a line parsed from a context string, or
 * close one file or all of them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.ScriptControl;

namespace ValbeZa.API
{
    public class ScriptEditor : AlroniaBaseUserControl, ICodeEditor, IManager
    {
        #region Fields

        private readonly IScriptManager scriptmanager;
        private IContainer components;
        private ScriptCodeControl _Codecontrol;
        private StatusStrip _status;
        private ToolStripStatusLabel _caret;
        private bool _buildWithDebugInfo = true;

        #endregion

        #region Constructor

        public ScriptEditor(IScriptManager scriptManager)
        {
            InitializeComponent();
            this.scriptmanager = scriptManager;

            // The handlers must be attached after InitializeComponent, which creates _Codecontrol.
            _Codecontrol.CaretChanged += CodeControl_CaretChanged;
            _Codecontrol.FileOpened += CodeControl_FileOpened;
            _Codecontrol.FileClosed += CodeControl_FileClosed;
            _Codecontrol.FileModified += CodeControl_FileModified;
        }

        #endregion

        /// <summary>
        /// The four wrappers adapt plain EventArgs handlers. The open and close wrappers cast the
        /// args to DocumentEventArgs, which throws InvalidCastException for any other args type.
        /// </summary>
        private void CodeControl_CaretChanged(object sender, System.EventArgs e)
        {
            _Codecontrol_CaretChanged(sender, e);
        }

        private void CodeControl_FileOpened(object sender, System.EventArgs e)
        {
            _Codecontrol_FileOpened(sender, (DocumentEventArgs)e);
        }

        private void CodeControl_FileClosed(object sender, System.EventArgs e)
        {
            _Codecontrol_FileClosed(sender, (DocumentEventArgs)e);
        }

        private void CodeControl_FileModified(object sender, System.EventArgs e)
        {
            _Codecontrol_FileModified(sender, e);
        }

        #region ICodeEditor Members

        public IEnumerable<string> OpenedCodeFiles
        {
            get { return _Codecontrol.OpenedFiles; }
        }

        public void StartEditFile(string file)
        {
            _Codecontrol.OpenFile(file);
        }

        /// <summary>
        /// Opens the file at the line the context names ("line" or "file(line,column)").
        /// </summary>
        public void StartEditingFile(string file, string context)
        {
            int line;
            // Example: for "Foo.cs(12,5)", start is the index of '(', and the text up to the first
            // ',' or ')' is "12". A plain "12" is parsed whole. A null context leaves text null,
            // TryParse fails, and the file opens without a jump.
            var start = context == null ? -1 : context.IndexOf('(');
            var text = start < 0 ? context : context.Substring(start + 1).Split(',', ')')[0];
            if (int.TryParse(text, out line))
                _Codecontrol.GoTo(file, line);
            else
                StartEditFile(file);
        }

        /// <summary>
        /// Writes the changed files through the script manager, as a build does first.
        /// </summary>
        internal void SaveModifiedFiles()
        {
            // Save is called before MarkSaved, so a file is flagged as saved only after the
            // manager has received its current text.
            foreach (var file in _Codecontrol.ModifiedFiles)
            {
                scriptmanager.Save(file, _Codecontrol.GetText(file));
                _Codecontrol.MarkSaved(file);
            }
        }

        internal void CloseFile(string file)
        {
            _Codecontrol.CloseFile(file);
        }

        /// <summary>
        /// The editor control, for the text of its files.
        /// </summary>
        internal ScriptCodeControl CodeControl
        {
            get { return _Codecontrol; }
        }

        #endregion

        #region IManager Members

        public void CloseAllOpenedFiles()
        {
            // ToList copies the names first, so closing files cannot alter the sequence being
            // enumerated.
            foreach (var file in _Codecontrol.OpenedFiles.ToList())
                _Codecontrol.CloseFile(file);
        }

        private void _Codecontrol_FileClosed(object sender, DocumentEventArgs e)
        {
            // Closing a file clears the label rather than leaving a stale name or line.
            _caret.Text = string.Empty;
        }

        private void _Codecontrol_FileOpened(object sender, DocumentEventArgs e)
        {
            _caret.Text = e.FileName;
        }

        private void _Codecontrol_CaretChanged(object sender, System.EventArgs e)
        {
            // Shows the active file and caret line, for example "Main.cs  Ln 12".
            _caret.Text = _Codecontrol.ActiveFile + "  Ln " + _Codecontrol.CaretLine;
        }

        private void _Codecontrol_FileModified(object sender, System.EventArgs e)
        {
            // The trailing asterisk marks the active file as changed, for example "Main.cs *",
            // until the next caret move rewrites the label.
            _caret.Text = _Codecontrol.ActiveFile + " *";
        }

        /// <summary>
        /// The built-in editor compiles through the user project and keeps no copy of the dll.
        /// </summary>
        public void UpdateLastBuildDll()
        {
        }

        /// <summary>
        /// The built-in editor reads the project's references at each build.
        /// </summary>
        public void UpdateReferences()
        {
        }

        private void _Codecontrol_BuildingCodeFilesConfirm(object sender, System.EventArgs e)
        {
            SaveModifiedFiles();
        }

        #endregion

        public override void OnClosed()
        {
            // Unsaved edits are written through the manager before the base close runs.
            SaveModifiedFiles();
            base.OnClosed();
        }

        /// <summary>
        /// Defaults to true through the field initializer.
        /// </summary>
        public bool BuildWithDebugInfo
        {
            get { return _buildWithDebugInfo; }
            set { _buildWithDebugInfo = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose; the base class is always
            // disposed.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The code control is added before the status strip. Because docking runs from the
        /// last-added control backward, the strip takes the bottom edge first and the Fill editor
        /// gets the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _Codecontrol = new ScriptCodeControl { Dock = DockStyle.Fill };
            _caret = new ToolStripStatusLabel();
            _status = new StatusStrip();
            _status.Items.Add(_caret);
            Controls.Add(_Codecontrol);
            Controls.Add(_status);
            Name = "ScriptEditor";
            Size = new System.Drawing.Size(800, 600);
        }
    }
}
