/*
 * Holds the result of one catalogue load: a shop name plus the subscriptions and categories
 * fetched for it, stored as given.
 */
namespace ShopCatalog {
    using Subscriptions;
    using System.Collections.Generic;
    using System.Linq;

	internal class ShopSnapshot 
	{
		/// <summary>
		/// Shared instance with no subscriptions or categories, built once by the static
		/// constructor.
		/// </summary>
		public static readonly ShopSnapshot Empty; 

		internal readonly string shopName; 
		internal readonly IEnumerable<ValbeZa.zalveTro.ProductCategory> categories;
		internal readonly IEnumerable<ProductSubscription> subscriptions;

		internal ShopSnapshot(string shopName, IEnumerable<ProductSubscription> subscriptions, IEnumerable<ValbeZa.zalveTro.ProductCategory> categories) 
		{ 
			this.shopName = shopName; 
			this.subscriptions = subscriptions; 
			this.categories = categories; 
		} 

		static ShopSnapshot() 
		{ 
			Empty = new ShopSnapshot("", Enumerable.Empty<ProductSubscription>(), Enumerable.Empty<ValbeZa.zalveTro.ProductCategory>()); 
		} 
	}
}
