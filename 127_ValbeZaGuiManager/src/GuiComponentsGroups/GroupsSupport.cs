using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BarsPeriodTypes;

// What the group screens (CtlEditGroups, CtlAddEditGroup) and the floating documents window call on the groups
// manager and its groups: the list of groups, adding, saving and removing them, and the dialog they open in.
namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    public sealed partial class Manager
    {
        private string connectionString;
        private readonly List<IGroupsList> lists = new List<IGroupsList>();

        /// <summary>
        /// The groups, in the order they were made.
        /// </summary>
        public IList<IGuiComponentsGroup> GetAll()
        {
            return groups.Values.OrderBy(g => g.Id).Cast<IGuiComponentsGroup>().ToList();
        }

        internal GuiComponentsGroup GetById(int id)
        {
            GuiComponentsGroup group;
            return groups.TryGetValue(id, out group) ? group : null;
        }

        /// <summary>
        /// The lists of groups that the windows show; each takes the saved groups again.
        /// </summary>
        internal IEnumerable<IGroupsList> Lists
        {
            get { return lists; }
        }

        /// <summary>
        /// A new group gets the next id and is stored at once.
        /// </summary>
        internal void Add(IGuiComponentsGroup gr)
        {
            var group = (GuiComponentsGroup)gr;
            group.Id = groups.Count == 0 ? 1 : groups.Keys.Max() + 1;
            group.IsValid = true;
            groups[group.Id] = group;
            Execute("INSERT INTO GuiComponentsGroups (Id, Name, Description, Color) VALUES (@p0, @p1, @p2, @p3)", group.Id, group.Name, group.Description, group.Color.ToArgb());
            HandleChanged(group, ChangeAction.Add);
        }

        internal void Save(IGuiComponentsGroup gr)
        {
            Execute("UPDATE GuiComponentsGroups SET Name = @p1, Description = @p2, Color = @p3 WHERE Id = @p0", gr.Id, gr.Name, gr.Description, gr.Color.ToArgb());
            HandleChanged(gr, ChangeAction.Edit);
        }

        /// <summary>
        /// A removed group is no longer valid for the windows that still hold it.
        /// </summary>
        internal void Remove(IGuiComponentsGroup gr)
        {
            GuiComponentsGroup group;
            if (!groups.TryGetValue(gr.Id, out group))
                return;
            groups.Remove(gr.Id);
            group.IsValid = false;
            Execute("DELETE FROM GuiComponentsGroups WHERE Id = @p0", gr.Id);
            HandleChanged(group, ChangeAction.Remove);
        }

        /// <summary>
        /// Stores every group.
        /// </summary>
        internal void Save()
        {
            foreach (var group in groups.Values.ToList())
                Save(group);
        }

        /// <summary>
        /// The groups become those of the list's rows.
        /// </summary>
        internal void ApplyGroupsChanges(NListBoxItemCollection items)
        {
            var kept = items.Select(i => ((IGuiComponentsGroup)i.Tag).Id).ToList();
            foreach (var group in groups.Values.Where(g => !kept.Contains(g.Id)).ToList())
                Remove(group);
        }

        private void Execute(string sql, params object[] values)
        {
            using (var connection = new SqlCeConnection(connectionString))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = sql })
            {
                connection.Open();
                for (var i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                command.ExecuteNonQuery();
            }
        }
    }

    /// <summary>
    /// A list of groups in a window.
    /// </summary>
    internal interface IGroupsList
    {
        void ApplyChanges(bool reload);
    }

    internal partial class GuiComponentsGroup
    {
        public int GroupNumber
        {
            get { return Id; }
            set { Id = value; }
        }

        public string Caption
        {
            get { return Name; }
            set { Name = value; }
        }

        public BarsPeriod IntervalList { get; set; }

        public object Classification { get; set; }
    }

    internal sealed partial class CtlAddEditGroup
    {
        /// <summary>
        /// Shows the group in a dialog; onSaved gets the control once OK has applied it.
        /// </summary>
        public void Save(Action<CtlAddEditGroup> onSaved)
        {
            using (var frm = new AlroniaPluginDialog(LocalizedMessages.L_Edit, this, DialogButtons.OKCancel))
                if (frm.ShowDialog() == DialogResult.OK)
                    onSaved(this);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            btnCancel.DialogResult = DialogResult.Cancel;
        }

        private static Color ShowColorPicker(Color color)
        {
            using (var dialog = new ColorDialog { Color = color })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : color;
        }
    }

    internal static class GroupsManagerExtensions
    {
        public static IList<IGuiComponentsGroup> GetAll(this IGuiComponentsGroupsManager manager)
        {
            return manager.Groups.ToList();
        }
    }

    internal enum DialogButtons
    {
        None,
        OKCancel
    }

    /// <summary>
    /// A dialog around a plug-in's control; OK and Cancel buttons are added unless the control has buttons of its
    /// own.
    /// </summary>
    internal sealed class AlroniaPluginDialog : Form
    {
        public AlroniaPluginDialog(string title, Control control, DialogButtons buttons)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            control.Dock = DockStyle.Fill;
            ClientSize = control.Size;
            Controls.Add(control);
            if (buttons != DialogButtons.OKCancel || control.Controls.OfType<IButtonControl>().Any())
                return;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 32 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            Controls.Add(panel);
            ClientSize = new Size(ClientSize.Width, ClientSize.Height + panel.Height);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }

    internal static class LocalizedMessages
    {
        public const string L_SmallCreateNewGroup = "New group";
        public const string L_AreYouSureYouWantToDeleteThisGroup = "Are you sure you want to delete this group?";
        public const string L_QSmallDeleteGroup = "Delete group?";
        public const string L_ButtonNew = "New";
        public const string L_Edit = "Edit";
        public const string L_Remove = "Remove";
        public const string L_Apply = "Apply";
        public const string L_IEnterAGroupNameFirst = "Enter a group name first.";
        public const string L_ThisGroupAlreadyExists = "This group already exists.";
    }
}
