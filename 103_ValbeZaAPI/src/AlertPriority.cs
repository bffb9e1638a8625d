using System;
using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// Priority Values Enum
    /// </summary>
    public enum AlertPriority
    {
        /// <summary>
        /// Low is pinned to 0, so a default value means Low. Medium and High follow as 1 and 2, and
        /// reordering them changes any stored number.
        /// </summary>
        Low = 0,

        Medium,

        High
    }
}
