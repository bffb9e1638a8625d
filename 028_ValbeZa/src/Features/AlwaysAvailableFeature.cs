using System.Drawing.Design;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace Features
{
    #region Plugin Info

    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        /// <summary>
        /// Shortened, English Description of the plug-in
        /// </summary>
        public override string Name
        {
            get
            {
                // Returning null gives no display name of its own; the override always yields
                // null, never an empty string.
                return null;
            }
        }

        /// <summary>
        /// Verifies if the Feature is Available on this system
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                // Constant true, so availability never depends on the current system.
                return true;
            }
        }

    }
    #endregion
}
