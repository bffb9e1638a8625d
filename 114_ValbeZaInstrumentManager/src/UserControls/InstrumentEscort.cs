using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.InstrumentManager;
using ValbeZa.InstrumentManager.Properties;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Manager = ValbeZa.InstrumentManager.InstrumentManager;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// The instrument manager's window: the instrument lists in a tree (all instruments first), the instruments
    /// of the selected one in a grid, and the commands to import instruments from a file, remove a list and
    /// reload, and to send feedback on an instrument to the instrument service. In selection mode an OK button
    /// returns the selected instrument or list to the caller.
    /// </summary>
    public class InstrumentEscort : AlroniaBaseUserControl, IInstrumentListEscort
    {
        private readonly Manager _manager;
        private readonly bool _selectionMode;
        private readonly Instrument _initialInstrument;
        private ToolStrip toolStrip;
        private ToolStripButton buttonImport;
        private ToolStripButton buttonRemoveList;
        private ToolStripButton buttonReload;
        private ToolStripButton buttonFeedback;
        private SplitContainer splitContainer;
        private TreeView treeLists;
        private DataGridView gridInstruments;
        private NButton buttonOk;

        public InstrumentEscort() : this(Manager.Manager, null, false)
        {
        }

        public InstrumentEscort(Manager manager, Instrument instrument, bool selectionMode)
        {
            _manager = manager;
            _initialInstrument = instrument;
            _selectionMode = selectionMode;
            InitializeComponent();
            Text = Resources.Instruments;
            buttonOk.Visible = ProvideSelection();

            _manager.InstrumentsListChanged += OnInstrumentsChanged;
            _manager.InstrumentSaved += OnInstrumentsChanged;
            FillLists();
        }

        private IInstrumentsList _chosenList;

        public IInstrumentsList SelectedInstrumentList
        {
            // Mono's tree view forgets its selection once its window is closed: the list chosen
            // with OK stays readable after the window closes.
            get { return treeLists.SelectedNode?.Tag as IInstrumentsList ?? _chosenList; }
            set { treeLists.SelectedNode = treeLists.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => Equals(n.Tag, value)) ?? treeLists.Nodes[0]; }
        }

        public Instrument SelectedInstrument
        {
            get { return gridInstruments.CurrentRow?.Tag as Instrument; }
        }

        public string SelectedInstrumentListName
        {
            get { return SelectedInstrumentList?.Name; }
        }

        public string SelectedSymbol
        {
            get { return SelectedInstrument?.Symbol; }
        }

        public void Minimize()
        {
            if (WindowControlHost != null)
                WindowControlHost.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Whether the window offers the OK button that returns a selection.
        /// </summary>
        protected virtual bool ProvideSelection()
        {
            return _selectionMode;
        }

        /// <summary>
        /// Opens the import panel (CtlInstrumentImport) in a window of its own.
        /// </summary>
        internal void ImportInstrumentsFromFile()
        {
            var import = new CtlInstrumentImport(null, false, _manager);
            var window = _manager.Core.GuiManager?.CreateWindow(import, Resources.Str_InstrumentManager_ImportInstrumentsAndInstrumentLists_Title, new CreateWindowSettings());
            window?.ShowModal();
        }

        /// <summary>
        /// Opens the feedback panel (CtlInstrumentFeedback) on the selected instrument.
        /// </summary>
        private void SendFeedback()
        {
            if (SelectedInstrument == null)
            {
                MessageBox.Show(this, Resources.Str_PleaseSelectAnInstrument, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var feedback = new CtlInstrumentFeedback(_manager, SelectedInstrument);
            _manager.Core.GuiManager?.CreateWindow(feedback, Resources.Str_InstrumentEscort_SendFeedback_Title, new CreateWindowSettings())?.ShowModal();
        }

        private void FillLists()
        {
            var selected = SelectedInstrumentListName;
            treeLists.BeginUpdate();
            treeLists.Nodes.Clear();
            var all = treeLists.Nodes.Add(Resources.Str_InstrumentEscort_ComboBoxAllItem_Str);
            var lists = treeLists.Nodes.Add(Resources.Str_InstrumentEscort_StaticListsName);
            foreach (var list in _manager.GetStaticInstrumentLists())
                lists.Nodes.Add(new TreeNode(string.Format(Resources.Str_InstrumentEscort_InstrumentListCount, list.Name, list.Count())) { Tag = list });
            lists.Expand();
            treeLists.EndUpdate();
            treeLists.SelectedNode = lists.Nodes.Cast<TreeNode>().FirstOrDefault(n => ((IInstrumentsList)n.Tag).Name == selected) ?? all;
            FillInstruments();
        }

        private void FillInstruments()
        {
            var list = SelectedInstrumentList;
            var instruments = (list != null ? list.Cast<Instrument>() : _manager.Instruments.Cast<Instrument>().OrderBy(i => i.Symbol)).ToList();
            gridInstruments.Rows.Clear();
            foreach (var instrument in instruments)
            {
                var row = gridInstruments.Rows[gridInstruments.Rows.Add(instrument.Symbol, instrument.Name, instrument.InstrumentType, instrument.Exchange,
                    instrument.Currency, instrument.NativeTickSize, instrument.PointValue)];
                row.Tag = instrument;
                if (Equals(instrument, _initialInstrument))
                    gridInstruments.CurrentCell = row.Cells[0];
            }
        }

        private void OnInstrumentsChanged(object sender, EventArgs e)
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(FillLists));
            else
                FillLists();
        }

        private void RemoveList()
        {
            var list = SelectedInstrumentList;
            if (list == null)
            {
                MessageBox.Show(this, Resources.Str_InstrumentEscort_InstrumentsCannotBeRemoved, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show(this, string.Format(Resources.Str_InstrumentEscort_DoYouWant2DeleteSelectedInstrumentsList_Format_Message, list.Name), Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                _manager.RemoveInstrumentList(list.Name);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _manager.InstrumentsListChanged -= OnInstrumentsChanged;
                _manager.InstrumentSaved -= OnInstrumentsChanged;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip = new ToolStrip();
            this.buttonImport = new ToolStripButton(Resources.Str_InstrumentEscort_Localize_ImportInstrumentsFromFile);
            this.buttonRemoveList = new ToolStripButton(Resources.Str_InstrumentEscort_Localize_RemoveList);
            this.buttonReload = new ToolStripButton(Resources.Str_InstrumentEscort_Localize_Reload);
            this.buttonFeedback = new ToolStripButton(Resources.Str_InstrumentEscort_SendFeedback_Title);
            this.splitContainer = new SplitContainer();
            this.treeLists = new TreeView();
            this.gridInstruments = new DataGridView();
            this.buttonOk = new NButton();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Click += (sender, e) => ImportInstrumentsFromFile();
            this.buttonRemoveList.Name = "buttonRemoveList";
            this.buttonRemoveList.Click += (sender, e) => RemoveList();
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Click += (sender, e) => FillLists();
            this.buttonFeedback.Name = "buttonFeedback";
            this.buttonFeedback.Click += (sender, e) => SendFeedback();
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.buttonImport, this.buttonRemoveList, this.buttonReload, this.buttonFeedback });
            this.toolStrip.Name = "toolStrip";

            this.treeLists.Dock = DockStyle.Fill;
            this.treeLists.HideSelection = false;
            this.treeLists.Name = "treeLists";
            this.treeLists.AfterSelect += (sender, e) => FillInstruments();

            this.gridInstruments.AllowUserToAddRows = false;
            this.gridInstruments.AllowUserToDeleteRows = false;
            this.gridInstruments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridInstruments.Dock = DockStyle.Fill;
            this.gridInstruments.Name = "gridInstruments";
            this.gridInstruments.ReadOnly = true;
            this.gridInstruments.RowHeadersVisible = false;
            this.gridInstruments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridInstruments.Columns.Add("Symbol", "Symbol");
            this.gridInstruments.Columns.Add("Name", "Name");
            this.gridInstruments.Columns.Add("InstrumentType", "Type");
            this.gridInstruments.Columns.Add("Exchange", "Exchange");
            this.gridInstruments.Columns.Add("Currency", "Currency");
            this.gridInstruments.Columns.Add("TickSize", "Tick size");
            this.gridInstruments.Columns.Add("PointValue", "Point value");

            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Size = new System.Drawing.Size(760, 430);
            this.splitContainer.Panel1.Controls.Add(this.treeLists);
            this.splitContainer.Panel2.Controls.Add(this.gridInstruments);
            this.splitContainer.SplitterDistance = 180;

            this.buttonOk.Dock = DockStyle.Bottom;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = Resources.Str_Ok;
            this.buttonOk.Click += (sender, e) =>
            {
                _chosenList = SelectedInstrumentList;
                if (WindowControlHost != null)
                    WindowControlHost.DialogResult = true;
                ControlHost?.Close();
            };

            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.toolStrip);
            this.Name = "InstrumentEscort";
            this.Size = new System.Drawing.Size(760, 480);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
