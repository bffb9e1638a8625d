using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
        /// Whether this indicator is licensed: the core's validator must accept it (see
        /// IsAuthorizedInstance). The result is kept once checked; without a validator, false.
        /// </summary>
        public bool IsReleased(Func<ILicenseValidator, bool> validator)
        {
            if (_isReleased == null)
                _isReleased = IsAuthorizedInstance(validator);
            return _isReleased.Value;
        }

        /// <summary>
        /// The licence id of this indicator: its type's GUID.
        /// </summary>
        protected Guid LicenseGuid
        {
            get { return GetType().GUID; }
        }

        /// <summary>
        /// The licence keys set through LicenseConfig; null until it is called with keys.
        /// </summary>
        protected LicenseProperties LicenseProperties { get; private set; }

        /// <summary>
        /// Sets the licences this indicator needs and checks them: it is released only when the
        /// core's validator accepts it and every key (if any) is still valid.
        /// </summary>
        protected void LicenseConfig(Guid licenseGuid, Dictionary<string, LicenseKeyValidTill> keys, Func<ILicenseValidator, bool> validator)
        {
            if (keys != null)
                LicenseProperties = new LicenseProperties(licenseGuid, keys);
            _isReleased = IsAuthorizedInstance(validator) && (LicenseProperties == null || LicenseProperties.GetLicenses(null, null).Any());
        }

        /// <summary>
        /// Shows on the chart that this indicator is not licensed, until its licence is checked
        /// and valid.
        /// </summary>
        protected void AddWatermark()
        {
            if (_isReleased == true)
                return;
            AddChartTextFixed("LicenseWatermark", GetType().Name + ": no valid license", TextPosition.Center, Color.Gray, new Font(FontFamily.GenericSansSerif, 14), Color.Empty, Color.Empty);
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
