using System.Collections.Generic;

namespace ValmeTor.Base
{
    /// <summary>
    /// One trade setup of a Setup's history.
    /// </summary>
    public class TradeSetup
    {
    }

    /// <summary>
    /// The trade setups a Setup has gone through.
    /// </summary>
    public class TradeSetups : List<TradeSetup>
    {
    }
}
