#region Using declarations

using System;

#endregion // using

#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Event arguments for the datafeed level 2 update event. </summary>
    public class DatafeedLevel2UpdateEventArgs : EventArgs
    {
        /// <summary>   The datafeed level 2 update. </summary>
        public readonly DatafeedLevel2Update DatafeedLevel2Update;

        /// <summary>   Initializes a new instance of the DatafeedLevel2UpdateEventArgs class. </summary>
        /// <param name="datafeedLevel2Update"> The datafeed level 2 update. </param>
        public DatafeedLevel2UpdateEventArgs(DatafeedLevel2Update datafeedLevel2Update)
        {
            DatafeedLevel2Update = datafeedLevel2Update;
        }
    }
}
#endregion // namespaces
