/*
 * Maps each subscription to its URLs; name lookups scan the keys linearly and match names
 * ordinally.
 */
namespace SubscriptionMap {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Subscriptions;

	internal class SubscriptionUrlMap : Dictionary<ProductSubscription, string[]> {

		/// <summary>
		/// Each append replaces the array with a copy one element longer; the first URL for a key
		/// creates a one-element array.
		/// </summary>
		public void AddUrl(ProductSubscription subscription, string url) {
			string[] urls;
			if (TryGetValue(subscription, out urls))
				this[subscription] = urls.Concat(new[] { url }).ToArray();
			else
				Add(subscription, new[] { url });
		} 

		public bool TryGetSubscription(string name, out ProductSubscription subscription) {
			subscription = Keys.FirstOrDefault(s => String.Equals(s.Name, name, StringComparison.Ordinal));
			return subscription != null;
		}

		public bool ContainsName(string name) {
			return Keys.Any(s => String.Equals(s.Name, name, StringComparison.Ordinal));
		}

	}
}
