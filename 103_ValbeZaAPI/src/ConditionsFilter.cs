using System;
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Filter values by condition
    /// </summary>
    [Flags]
    public enum ConditionsFilter
    {
        /// <summary>
        /// These are bit flags, so ranges can be combined, for example UpperRange | LowerRange =
        /// 0x05. None (0) selects no range, and any new value needs its own free bit.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Upper 1/3
        /// </summary>
        UpperRange = 0x01,

        /// <summary>
        /// Middle 1/3
        /// </summary>
        MiddleRange = 0x02,

        /// <summary>
        /// Lower 1/3
        /// </summary>
        LowerRange = 0x04,
    }
}
