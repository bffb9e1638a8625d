/*
 * Supplies white-label details: whether the license names a white label, the product name, fonts
 * based on the system default font, and a lookup from consumer name to private label.
 */
#region Using directives

using System.Drawing;
using System;
using System.Collections.Generic;

#endregion

namespace ValbeZa.Core.WhiteLabel
{
    public sealed class WhiteLabelManager : ValbeZa.Plugins.IWhiteLabelManager
    {
        private readonly ValbeZa.Plugins.ICore _core;

        private readonly Dictionary<string, string> _privateLabelMapping = new Dictionary<string, string>
        {
        };

        private readonly Lazy<Font> _defaultFont, _secondaryFont;

        public WhiteLabelManager(ValbeZa.Plugins.ICore core)
        {
            _core = core;
            _defaultFont = new Lazy<Font>(() => SystemFonts.DefaultFont);
            _secondaryFont = new Lazy<Font>(() => SystemFonts.MessageBoxFont);
        }

        /// <summary>
        /// False when the core has no license validator or its white label is null or empty.
        /// </summary>
        public bool IsWhiteLabel => !string.IsNullOrEmpty(_core.LicenseValidator?.WhiteLabel);

        public string OriginalProductName => InstallationHelper.ValbeZaName;

        public Font DefaultFont => _defaultFont.Value;

        public Font GetFont(float size)
        {
            // Each call returns a new Font owned by the caller.
            return new Font(DefaultFont.FontFamily, size);
        }

        public string GetPrivateLabel(string consumerName)
        {
            string label;
            // Null and unmapped names come back unchanged.
            return consumerName != null && _privateLabelMapping.TryGetValue(consumerName, out label) ? label : consumerName;
        }
    }
}
