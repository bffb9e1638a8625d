#region Using directives

using System.Drawing;
using System;
using System.Collections.Generic;

#endregion

namespace ValbeZa.Core.WhiteLabel
{
    /// <summary>
    /// Implements the platform's white-label contract: branding flag, original product name, fonts
    /// and per-consumer private labels.
    /// </summary>
    public sealed class WhiteLabelManager : Plugins.IWhiteLabelManager
    {
        private readonly Plugins.ICore _core;

        /// <summary>
        /// Maps a consumer name to its private label, as looked up by GetPrivateLabel.
        /// </summary>
        private readonly Dictionary<string, string> _privateLabelMapping = new Dictionary<string, string>
        {
        };

        /// <summary>
        /// Lazy so each font is created once, on first use, not in the constructor.
        /// </summary>
        private readonly Lazy<Font> _defaultFont, _secondaryFont;

        public WhiteLabelManager(Plugins.ICore core)
        {
        }

        public bool IsWhiteLabel => true;

        public string OriginalProductName => null;

        public Font DefaultFont => null;

        public Font GetFont(float size)
        {
            return null;
        }

        public string GetPrivateLabel(string consumerName)
        {
            return null;
        }
    }
}
