using System.Collections.Generic;

namespace ValbeZa.CoreComponents.AgenaClock
{
    /// <summary>
    /// The items docked into the clock's workspace.
    /// </summary>
    internal static class AgenaClockWorkspace
    {
        public static readonly List<SubItem> SubItems = new List<SubItem>();

        internal sealed class SubItem
        {
            public object Item { get; set; }
        }
    }
}
