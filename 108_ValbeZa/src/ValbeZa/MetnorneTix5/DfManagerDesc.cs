/*
 * Immutable descriptor pairing a manager Guid with a display name and an MT5 server name, all set
 * once by the constructor.
 */
using System;

namespace ValbeZa.MetnorneTix5
{
    internal class DfManagerDesc
    {
        public Guid ManagerId { get; }
        public string DisplayName { get; }
        public string MT5ServerName { get; }

        public DfManagerDesc(Guid id, string displayName, string mT5ServerName)
        {
            ManagerId = id;
            DisplayName = displayName;
            MT5ServerName = mT5ServerName;
        }
    }
}
