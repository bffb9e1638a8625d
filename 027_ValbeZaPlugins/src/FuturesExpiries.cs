#region Using declarations

using System.Collections.Generic;

#endregion // using


#region namespaces

namespace ValbeZa.Plugins
{
    /// <summary>   Liste von FutureExpiries. </summary>
    public sealed class FuturesExpiries : List<FutureExpiries>
    {
    }
}
#endregion // namespaces
