using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// The user project's package references (the main window's Scripting > Package References): the references the
    /// project compiles with, the assemblies of the global assembly cache to add (GacReferencePanel) and an assembly
    /// file to browse for; OK keeps the list in the project, which the next compile uses.
    /// </summary>
    public sealed class SelectReferenceDialog : Form, ISelectReferenceDialog
    {
        private readonly IUserProject _project;
        internal readonly ListView lvReferences = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        internal readonly GacReferencePanel gacPanel;
        internal readonly Button btnAdd = new Button { Text = "Add", AutoSize = true };
        internal readonly Button btnBrowse = new Button { Text = "Browse...", AutoSize = true };
        internal readonly Button btnRemove = new Button { Text = "Remove", AutoSize = true };
        internal readonly Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private readonly Button _btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public SelectReferenceDialog(IUserProject project)
        {
            _project = project;
            Text = "Package References";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOk;
            CancelButton = _btnCancel;

            lvReferences.Columns.Add("Name", 220);
            lvReferences.Columns.Add("Type", 80);
            lvReferences.Columns.Add("Location", 520);
            gacPanel = new GacReferencePanel(this) { Dock = DockStyle.Fill };
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(lvReferences);
            split.Panel2.Controls.Add(gacPanel);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { _btnCancel, btnOk, btnRemove, btnBrowse, btnAdd });
            Controls.Add(split);
            Controls.Add(buttons);

            foreach (var reference in project.References)
                AddReference(ReferenceType.Assembly, Path.GetFileNameWithoutExtension(reference), reference, null);
            btnAdd.Click += (s, e) => ((IReferencePanel)gacPanel).AddReference();
            btnBrowse.Click += (s, e) => Browse();
            btnRemove.Click += (s, e) =>
            {
                foreach (ListViewItem item in lvReferences.SelectedItems)
                    lvReferences.Items.Remove(item);
            };
            btnOk.Click += (s, e) => _project.SetReferences(References);
        }

        /// <summary>
        /// The locations of the listed references, in their order.
        /// </summary>
        internal IEnumerable<string> References
        {
            get { return lvReferences.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToList(); }
        }

        /// <summary>
        /// Lists the reference unless one of the same location is listed already.
        /// </summary>
        public void AddReference(ReferenceType referenceType, string referenceName, string referenceLocation, object tag)
        {
            if (References.Contains(referenceLocation, StringComparer.OrdinalIgnoreCase))
                return;
            lvReferences.Items.Add(new ListViewItem(new[] { referenceName, referenceType.ToString(), referenceLocation }) { Tag = tag });
        }

        private void Browse()
        {
            using (var dialog = new OpenFileDialog { Filter = "Assemblies (*.dll)|*.dll", Multiselect = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                foreach (var file in dialog.FileNames)
                    AddReference(ReferenceType.Assembly, Path.GetFileNameWithoutExtension(file), file, null);
            }
        }
    }
}
