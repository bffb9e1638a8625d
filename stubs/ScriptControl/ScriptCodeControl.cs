// Stand-in for the code editor control of ValbeZa.ScriptControl (the editor's text view with
// highlighting is a renderer-like piece that is not in the repository). Written from its one
// caller, 103's ScriptEditor: one tab with a plain text box per opened file, the events the
// editor handles, and reading and writing a file's text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.ScriptControl
{
    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    public class ScriptCodeControl : UserControl
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public ScriptCodeControl()
        {
            Controls.Add(_tabs);
            _tabs.SelectedIndexChanged += (s, e) => CaretChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CaretChanged;
        public event EventHandler<DocumentEventArgs> FileOpened;
        public event EventHandler<DocumentEventArgs> FileClosed;
        public event EventHandler FileModified;

        public IEnumerable<string> OpenedFiles
        {
            get { return _tabs.TabPages.Cast<TabPage>().Select(p => (string)p.Tag).ToList(); }
        }

        public string ActiveFile
        {
            get { return _tabs.SelectedTab == null ? null : (string)_tabs.SelectedTab.Tag; }
        }

        /// <summary>
        /// Files whose text was changed in the editor since they were opened or saved.
        /// </summary>
        public IEnumerable<string> ModifiedFiles
        {
            get { return _tabs.TabPages.Cast<TabPage>().Where(p => Box(p).Modified).Select(p => (string)p.Tag).ToList(); }
        }

        public void OpenFile(string file)
        {
            var page = Find(file);
            if (page == null)
            {
                var box = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, AcceptsReturn = true, Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f) };
                box.Text = File.Exists(file) ? File.ReadAllText(file) : string.Empty;
                box.Modified = false;
                box.TextChanged += (s, e) => FileModified?.Invoke(this, EventArgs.Empty);
                box.KeyUp += (s, e) => CaretChanged?.Invoke(this, EventArgs.Empty);
                page = new TabPage(Path.GetFileName(file)) { Tag = file };
                page.Controls.Add(box);
                _tabs.TabPages.Add(page);
                FileOpened?.Invoke(this, new DocumentEventArgs(file));
            }
            _tabs.SelectedTab = page;
        }

        public void CloseFile(string file)
        {
            var page = Find(file);
            if (page == null)
                return;
            _tabs.TabPages.Remove(page);
            page.Dispose();
            FileClosed?.Invoke(this, new DocumentEventArgs(file));
        }

        public string GetText(string file)
        {
            var page = Find(file);
            return page == null ? null : Box(page).Text;
        }

        public void SetText(string file, string text)
        {
            var page = Find(file);
            if (page != null)
                Box(page).Text = text;
        }

        public void MarkSaved(string file)
        {
            var page = Find(file);
            if (page != null)
                Box(page).Modified = false;
        }

        /// <summary>
        /// Selects the file's tab and puts the caret at the start of the line (counted from 1).
        /// </summary>
        public void GoTo(string file, int line)
        {
            OpenFile(file);
            var box = Box(Find(file));
            var index = line > 1 && line <= box.Lines.Length ? box.GetFirstCharIndexFromLine(line - 1) : 0;
            box.Select(Math.Max(index, 0), 0);
            box.ScrollToCaret();
            box.Focus();
            CaretChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Caret line of the active file, counted from 1.
        /// </summary>
        public int CaretLine
        {
            get
            {
                if (_tabs.SelectedTab == null)
                    return 0;
                var box = Box(_tabs.SelectedTab);
                // Counted from the text: Mono's GetLineFromCharIndex answers one more than .NET's.
                return box.Text.Take(box.SelectionStart).Count(c => c == '\n') + 1;
            }
        }

        private TabPage Find(string file)
        {
            return _tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => string.Equals((string)p.Tag, file, StringComparison.OrdinalIgnoreCase));
        }

        private static TextBox Box(TabPage page)
        {
            return (TextBox)page.Controls[0];
        }
    }
}
