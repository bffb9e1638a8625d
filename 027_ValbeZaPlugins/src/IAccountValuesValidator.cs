using ValbeZa.API;
using System.Collections.Generic;
using static ValbeZa.API.AccountValueEntry;

namespace ValbeZa.Plugins
{
    public interface IAccountValuesValidator : IDatafeedManager
    {
        /// <summary>
        /// Account values that should be hidden from display.
        /// </summary>
        HashSet<AccountItem> GetHiddenAccountValues();
    }
}
