using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public static class GuiComponentsGroupingExtensions
    {
        /// <summary>
        /// Returns true for any control, including null.
        /// </summary>
        public static bool IsAllowGrouping(this IControl control)
        {
            return true;
        }

        public static bool IsAllowGrouping(this Control control)
        {
            return true;
        }

        public static void SetGroup(
            this IControl control,
            IGuiComponentsGroup group)
        { }

        public static void SetGroup(
            this Control control,
            IGuiComponentsGroup group)
        { }

        public static void SetGroup(
            this Control control,
            int groupId,
            ICore core)
        { }

        /// <summary>
        /// The class constraint lets one method serve both IControl and Control, but it always
        /// returns null.
        /// </summary>
        public static IGuiComponentsGroup GetGroup<T>(this T control) where T : class
        {
            return null;
        }

        /// <summary>
        /// Always 0, so every control reports the same group id.
        /// </summary>
        public static int GetGroupId(this Control control)
        {
            return 0;
        }

        /// <summary>
        /// Does nothing, so no listener is notified.
        /// </summary>
        public static void NotifyGroup(
            this IGuiComponentsGroupsManager manager,
            IControl control,
            IGuiComponentsGroupNotification notification)
        { }

        public static IGuiComponentsGroupNotification CreateNotification4Instrument(
            this IGuiComponentsGroupsManager manager,
            IInstrument instrument)
        {
            // Returns null, so callers must check before notifying.
            return null;
        }

        /// <summary>
        /// Returns true for any pair, including two nulls or two different groups.
        /// </summary>
        public static bool EqualsSafety(
            this IGuiComponentsGroup g1,
            IGuiComponentsGroup g2)
        {
            return true;
        }
    }
}
