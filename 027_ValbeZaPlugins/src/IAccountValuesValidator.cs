/*
 * Datafeed manager that reports which account items should be hidden.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface IAccountValuesValidator : IDatafeedManager
    {
        HashSet<AccountItem> GetHiddenAccountValues();
    }
}
