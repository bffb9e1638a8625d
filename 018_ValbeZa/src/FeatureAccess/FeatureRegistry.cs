using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins.ZendaRia;

namespace FeatureAccess
{
    /// <summary>
    /// The features of the shop's packages that the user may use: those of the available (paid or
    /// free) packages.
    /// </summary>
    internal sealed class FeatureRegistry
    {
        private HashSet<string> _features = new HashSet<string>(StringComparer.Ordinal);

        public void SetSubscriptions(IEnumerable<IProductSubscription> subscriptions)
        {
            _features = new HashSet<string>(subscriptions.SelectMany(s => s.Features).Where(f => f.IsAvailable).Select(f => f.Name), StringComparer.Ordinal);
        }

        public bool IsSubscribed(string feature)
        {
            return _features.Contains(feature);
        }
    }
}
