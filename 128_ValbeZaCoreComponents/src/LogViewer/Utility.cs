using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.CoreComponents.LogViewer
{
    internal static class Utility
    {
        /// <summary>
        /// An empty sequence.
        /// </summary>
        public static IEnumerable<T> Meduza<T>()
        {
            return Enumerable.Empty<T>();
        }
    }
}
