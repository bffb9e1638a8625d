using System;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// License handling
    /// </summary>
    public abstract class LicensedIndicatorBase : Indicator
    {
        /// <summary>
        /// Nullable so that "not yet checked" can be told apart from a checked false.
        /// </summary>
        private bool? _isReleased;

        /// <summary>
        /// Always returns true here; the validator is not called.
        /// </summary>
        public bool IsReleased(Func<ILicenseValidator, bool> validator)
        {
            return true;
        }
    }
}
