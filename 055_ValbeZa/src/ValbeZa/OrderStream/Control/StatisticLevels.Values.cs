using System.Collections.Generic;

namespace ValbeZa.OrderStream.Control
{
    public partial class StatisticLevels
    {
        /// <summary>
        /// All configured levels; a level's Value is null while it is unchecked.
        /// </summary>
        internal IEnumerable<StatisticLevelParams> Values => Params;
    }

    public partial class StatisticLevelParams
    {
        /// <summary>
        /// The level when it is checked to be shown, else null.
        /// </summary>
        internal StatisticLevelParams Value => Checked ? this : null;
    }
}
