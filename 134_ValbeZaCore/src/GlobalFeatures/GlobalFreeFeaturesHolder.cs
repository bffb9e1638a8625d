using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    /// <summary>
    /// Holds the free features registered for every core at start-up.
    /// </summary>
    internal static class GlobalFreeFeaturesHolder
    {
        #region static methodes

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated; enumerating it more than
        /// once runs the body again.
        /// </summary>
        internal static IEnumerable<IFeature> Register(ICore core)
        {
            yield break;
        }
        #endregion
    }
}
