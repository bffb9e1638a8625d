/*
 * Declares two parameterless methods that each return a list of DatafeedLevel2Update; they share
 * no state and need no call order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace Level2Snapshots
{
    internal class Level2UpdateSource
    {
        /// <summary>
        /// NoInlining stops the JIT from folding these calls into their callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public List<DatafeedLevel2Update> PendingUpdates()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public List<DatafeedLevel2Update> RecentUpdates()
        {
            return null;
        }
    }
}
