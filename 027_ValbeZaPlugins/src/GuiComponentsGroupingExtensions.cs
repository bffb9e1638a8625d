using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public static class GuiComponentsGroupingExtensions
    {
        /// <summary>
        /// The groups of the windows that keep no group themselves.
        /// </summary>
        private static readonly ConditionalWeakTable<object, IGuiComponentsGroup> groups = new ConditionalWeakTable<object, IGuiComponentsGroup>();

        /// <summary>
        /// A window may join a group unless it is a grouping provider that allows none.
        /// </summary>
        public static bool IsAllowGrouping(this IControl control)
        {
            var provider = control as IGuiComponentsGroupingProvider;
            return control != null && (provider == null || provider.AllowGrouping);
        }

        public static bool IsAllowGrouping(this Control control)
        {
            var provider = control as IGuiComponentsGroupingProvider;
            return control != null && (provider == null || provider.AllowGrouping);
        }

        public static void SetGroup(
            this IControl control,
            IGuiComponentsGroup group)
        {
            SetGroup((object)control, group);
        }

        public static void SetGroup(
            this Control control,
            IGuiComponentsGroup group)
        {
            SetGroup((object)control, group);
        }

        public static void SetGroup(
            this Control control,
            int groupId,
            ICore core)
        {
            var manager = core == null ? null : core.GuiComponentsGroupsManager;
            SetGroup((object)control, manager == null ? null : manager.GetGroupById(groupId));
        }

        private static void SetGroup(object control, IGuiComponentsGroup group)
        {
            var provider = control as IGuiComponentsGroupingProvider;
            if (provider != null)
            {
                provider.Group = group;
                return;
            }
            groups.Remove(control);
            if (group != null)
                groups.Add(control, group);
        }

        /// <summary>
        /// The window's group; null when it has none or its group was removed.
        /// </summary>
        public static IGuiComponentsGroup GetGroup<T>(this T control) where T : class
        {
            var provider = control as IGuiComponentsGroupingProvider;
            IGuiComponentsGroup group = null;
            if (provider != null)
                group = provider.Group;
            else if (control != null)
                groups.TryGetValue(control, out group);
            return group != null && group.IsValid ? group : null;
        }

        /// <summary>
        /// The id of the window's group, 0 with none.
        /// </summary>
        public static int GetGroupId(this Control control)
        {
            var group = control.GetGroup();
            return group == null ? 0 : group.Id;
        }

        /// <summary>
        /// Tells the window's group; a window in no group tells no one.
        /// </summary>
        public static void NotifyGroup(
            this IGuiComponentsGroupsManager manager,
            IControl control,
            IGuiComponentsGroupNotification notification)
        {
            var group = control.GetGroup();
            if (manager != null && group != null && notification != null)
                manager.NotifyGroup(group, control, notification);
        }

        public static IGuiComponentsGroupNotification CreateNotification4Instrument(
            this IGuiComponentsGroupsManager manager,
            IInstrument instrument)
        {
            var notification = manager.CreateNotification();
            notification.Instrument = instrument;
            return notification;
        }

        /// <summary>
        /// Two groups are the same when both are null or both have one id.
        /// </summary>
        public static bool EqualsSafety(
            this IGuiComponentsGroup g1,
            IGuiComponentsGroup g2)
        {
            if (g1 == null || g2 == null)
                return g1 == null && g2 == null;
            return g1.Id == g2.Id;
        }
    }
}
