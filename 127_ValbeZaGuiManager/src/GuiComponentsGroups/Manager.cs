/*
 * Keeps an in-memory dictionary of GUI component groups keyed by id, filled from a SQL Server
 * Compact database file in the user directory when Init runs, and offers create, edit, remove and
 * lookup over it. Init must run before anything else, because it sets the connection string and
 * loads the rows. Besides storage, the manager relays messages between controls that share a
 * group. NotifyGroup broadcasts a notification to Notification subscribers. GetGroupState hands an
 * empty notification to GatherGroupState subscribers for them to fill. Changed is raised through
 * HandleChanged with a ChangeAction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    public sealed partial class Manager : PluginBaseImpl, IGuiComponentsGroupsManager
    {
        /// <summary>
        /// The Guid is a fixed constant, so Id returns the same value on every run.
        /// </summary>
        private static readonly Guid pluginId = new Guid("0FA2F303-03EC-47E6-AD6D-CAC0049D8E92");

        /// <summary>
        /// Parse assigns by indexer, so a duplicate Id overwrites the earlier entry and the last
        /// row read wins.
        /// </summary>
        private readonly Dictionary<int, GuiComponentsGroup> groups;
        /// <summary>
        /// These private delegates back the events below, so the Handle methods can raise them
        /// directly.
        /// </summary>
        private EventHandler<GuiComponentsGroupNotificationEventArgs> notification;
        private EventHandler<GuiComponentsGroupNotificationEventArgs> gatherGroupState;
        private EventHandler<GuiComponentsGroupEventArgs> changed;

        public override Guid Id => pluginId;

        public override string Name => Properties.Resources.Str_Groups;

        public override string Description => null;

        public override void Init(ICore core)
        {
            base.Init(core);
            // The groups database in the user directory; its table is created with the database.
            var path = Path.Combine(core.GetUserDirectory(), "Groups.sdf");
            connectionString = "Data Source=" + path;
            // The database and its table are created only when the file is absent; an existing
            // file is opened as it is.
            if (!File.Exists(path))
            {
                new SqlCeEngine(connectionString).CreateDatabase();
                Execute("CREATE TABLE GuiComponentsGroups (Id INT, Name NVARCHAR(100), Description NTEXT, Color INT)");
            }
            using (var connection = new SqlCeConnection(connectionString))
            using (var command = new SqlCeCommand { Connection = connection, CommandText = "SELECT Id, Name, Description, Color FROM GuiComponentsGroups ORDER BY Id" })
            {
                connection.Open();
                // The loop ends when the rows run out or Parse returns false; the body is empty
                // because Parse stores each row itself.
                using (var reader = command.ExecuteReader())
                    while (reader.Read() && Parse(reader))
                    {
                    }
            }
        }

        /// <summary>
        /// ToList returns a snapshot, so callers may enumerate it while groups are added or
        /// removed.
        /// </summary>
        public IEnumerable<IGuiComponentsGroup> Groups => groups.Values.Cast<IGuiComponentsGroup>().ToList();

        public IGuiComponentsGroup CreateGroup(string name, string description, Color color)
        {
            // No Id is set here; the group goes to Add as built.
            var group = new GuiComponentsGroup { Name = name, Description = description, Color = color };
            Add(group);
            return group;
        }

        public void EditGroup(IGuiComponentsGroup gr, string name, string description, Color color)
        {
            // The lookup is by id, so edits apply to the manager's own instance rather than the
            // caller's object; an unknown id is ignored silently.
            var group = GetById(gr.Id);
            if (group == null)
                return;
            group.Name = name;
            group.Description = description;
            group.Color = color;
            Save(group);
        }

        public void RemoveGroup(IGuiComponentsGroup gr)
        {
            Remove(gr);
        }

        public IGuiComponentsGroup GetGroupById(int id)
        {
            return GetById(id);
        }

        public IGuiComponentsGroupNotification CreateNotification()
        {
            return new GuiComponentsGroupNotification();
        }

        public void NotifyGroup(IGuiComponentsGroup gr, IControl initiator, IGuiComponentsGroupNotification notification)
        {
            // A null or invalid group drops the notification without any event.
            if (gr != null && gr.IsValid)
                HandleNotification(new GuiComponentsGroupNotificationEventArgs(gr, initiator, notification));
        }

        public IGuiComponentsGroupNotification GetGroupState(IGuiComponentsGroup gr, IControl initiator)
        {
            // A state object is always returned, so callers get an empty notification rather than
            // null when there are no subscribers or the group is invalid.
            var state = CreateNotification();
            if (gr != null && gr.IsValid)
                gatherGroupState?.Invoke(this, new GuiComponentsGroupNotificationEventArgs(gr, initiator, state));
            return state;
        }

        public void ShowManager()
        {
            // The null-conditional skips Show when CreateWindow returns null.
            Core.GuiManager.CreateWindow(new CtlEditGroups(this), Properties.Resources.Str_Groups, new CreateWindowSettings { WindowTitle = Properties.Resources.Str_Groups })?.Show();
        }

        public event EventHandler<GuiComponentsGroupNotificationEventArgs> Notification
        {
            add { notification += value; }
            remove { notification -= value; }
        }

        public event EventHandler<GuiComponentsGroupNotificationEventArgs> GatherGroupState
        {
            add { gatherGroupState += value; }
            remove { gatherGroupState -= value; }
        }

        public event EventHandler<GuiComponentsGroupEventArgs> Changed
        {
            add { changed += value; }
            remove { changed -= value; }
        }

        private void HandleChanged(IGuiComponentsGroup group, ChangeAction action)
        {
            changed?.Invoke(this, new GuiComponentsGroupEventArgs(group, action));
        }

        private void HandleNotification(GuiComponentsGroupNotificationEventArgs args)
        {
            notification?.Invoke(this, args);
        }

        private void HandleGatherGroupState()
        {
        }

        public Manager()
        {
            groups = new Dictionary<int, GuiComponentsGroup>();
        }

        /// <summary>
        /// Columns are read by position in the SELECT order: Id, Name, Description, Color. NULL
        /// names and descriptions stay null. Color is stored as an ARGB integer, so -16777216
        /// becomes opaque black. IsValid is set so NotifyGroup and GetGroupState accept loaded
        /// groups.
        /// </summary>
        private bool Parse(SqlCeDataReader reader)
        {
            var group = new GuiComponentsGroup
            {
                Id = Convert.ToInt32(reader.GetValue(0)),
                Name = reader.IsDBNull(1) ? null : reader.GetString(1),
                Description = reader.IsDBNull(2) ? null : reader.GetString(2),
                Color = Color.FromArgb(Convert.ToInt32(reader.GetValue(3))),
                IsValid = true
            };
            groups[group.Id] = group;
			return true;
        }

        /// <summary>
        /// This overload opens the add/edit control; the callback passed to its Save adds the group
        /// first and only then informs the caller.
        /// </summary>
        public void CreateGroup(Action<IGuiComponentsGroup> onNewGroupCreated)
        {
            var ctl = new CtlAddEditGroup(this);
            ctl.Save(c =>
            {
                Add(c.Group);
                onNewGroupCreated?.Invoke(c.Group);
            });
        }
    }
}
