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

        /// <summary>
        /// Whether the core's licence validator authorizes this instance: there must be a validator
        /// with an online-activated licence that the predicate accepts. Without one, false.
        /// </summary>
        protected bool IsAuthorizedInstance(Func<ILicenseValidator, bool> predicate)
        {
            ILicenseValidator validator = Core != null ? Core.LicenseValidator : null;
            return validator != null && validator.IsLicenseOnlineActivated && predicate(validator);
        }
    }
}
