/*
 * Fetches the shop's categories and subscriptions over the API using the current login token. It
 * turns the responses into ProductCategory and ProductSubscription values and passes the
 * subscriptions to the feature registry. Collaborators are taken from the manager once, at
 * construction. RequestSnapshot reads the token, loads the data, then registers the result. Any
 * failure while loading is logged, and whatever was converted is returned instead of an exception.
 */
namespace ValbeZa.zalveTro
{
    using System;
    using ValbeZa.Plugins;
    using System.Linq;
    using Subscriptions;
    using System.Collections.Generic;
    using ShopCatalog;
    
    public sealed class zalveTroShopSubscriptionsRequestor 
	{
		readonly ZendaRiaLogin.ZendaRiaLoginManager loginManager; 
		readonly ZalveTroClient.ZalveTroApiClient apiClient; 
		readonly FeatureAccess.FeatureRegistry featureRegistry;
        readonly ICore core;

		/// <summary>
		/// Builds a new 100-minute expiry on each read.
		/// </summary>
		static CacheExpiry SubscriptionsCacheExpiry
		{
			get
			{ 
				return new CacheExpiry { 
					Span = TimeSpan.FromMinutes(100), 
					SpanType = CacheExpirySpanType.Minutes 
				}; 
			}
		}

		public zalveTroShopSubscriptionsRequestor(zalveTroManager zalveTroManager) 
		{ 
			core = zalveTroManager.Core; 
			apiClient = zalveTroManager.ApiClient; 
			loginManager = zalveTroManager.LoginManager; 
			featureRegistry = zalveTroManager.FeatureRegistry; 
		} 

		/// <summary>
		/// Loads the shop's catalogue for the signed-in user (for no user when nobody is signed in) and
		/// hands its features on to the feature registry.
		/// </summary>
		internal ShopSnapshot RequestSnapshot() 
		{ 
			var snapshot = LoadSnapshot(BuildCacheKey()); 
			featureRegistry.SetSubscriptions(snapshot.subscriptions); 
			return snapshot; 
		} 

		ShopSnapshot LoadSnapshot(string accessToken) 
		{ 
			IEnumerable<ProductCategory> result = Enumerable.Empty<ProductCategory>(); 
			IEnumerable<ProductSubscription> enumerable = Enumerable.Empty<ProductSubscription>(); 
			try 
			{ 
				var shopZalveTroApi = new ShopApi(apiClient.BaseUri, new ApiClient { 
					AccessToken = accessToken 
				});
                var shopCategoriesResponse = shopZalveTroApi.GetShopCategories(Constant.zalveTroTradeStationId);
                // Each category's children are the entries whose Parent equals its Id, searched
                // across the whole response. For entries 1 and 2 (Parent 1), category 1 gets child
                // 2, and category 2 also appears at top level. A missing Id becomes 0.
                result = shopCategoriesResponse.Select(cr => new ProductCategory(cr.Id ?? 0, cr.Name, shopCategoriesResponse.Where(s => s.Parent == cr.Id).Select(s => new ProductCategory(s.Id ?? 0, s.Name, null)).ToArray())).ToArray();

                var shopSubscriptionResponse = shopZalveTroApi.GetShopSubscriptions(Constant.zalveTroTradeStationId);
                // ToArray forces the conversion here, so a constructor exception for a package
                // with no features is caught below rather than later.
                enumerable = shopSubscriptionResponse.Select(a => ToSubscription(a)).ToArray(); 
			} 
			catch (Exception exception) 
			{ 
				// Categories converted before a failure in the subscription step are kept, because
				// result is assigned first.
				LogError(accessToken, exception); 
			}
            return new ShopSnapshot(accessToken, enumerable, result);
        }

		ProductSubscription ToSubscription(ValbeZa.zalveTro.DTOs.ShopSubscriptionResponse subs) 
		{ 
			// A package is free when its price is empty or zero.
			decimal price;
			// A price that fails to parse as an invariant-culture number, such as null or "abc",
			// also counts as free, while "0.00" parses to zero. A missing category maps to 0.
			return new ProductSubscription 
			( 
				subs.Name,
                subs.Description, 
				!decimal.TryParse(subs.Price, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out price) || price == 0, 
				subs.Features, 
				subs.Category?.Id ?? 0,
                subs.Active, 
				subs.VideoUrls, 
				subs.WikiUrls, 
				subs.WorkspaceUrl, 
				subs.LogoUrl ?? "" 
			); 
		} 

		/// <summary>
		/// Ordinal comparison in which two nulls are equal and null never equals a non-null string.
		/// </summary>
		bool AreEqual(string a, string b) { 
			if (a != b) 
			{ 
				if (a != null) 
				{ 
					return a.Equals(b, StringComparison.Ordinal); 
				} 
				return false; 
			} 
			return true; 
		} 

		internal void InvalidateKey(string key){} 

		public void DeleteCache() {} 

		internal string BuildCacheKey(bool forceDelete = false) 
		{ 
			string text = loginManager.Token; 
			string cacheKey = GetCacheKey(forceDelete, text); 

			if (!AreEqual(text, null) && forceDelete) 
			{ 
				InvalidateKey(cacheKey); 
			} 
			return text; 
		} 

		static string GetCacheKey(bool forceDelete, string accessToken) 
		{ 
			if (forceDelete) 
			{
                return accessToken;
			} 
			return "Shop:SubscriptionsCache";
		} 
		
		void LogError(string accessToken, Exception exception) 
		{ 
			try 
			{ 
				Log.Error(Resources.Str_zalveTroRequestor_ErrorLoadingSubscriptions, exception); 
			} 
			catch (Exception) {} 
		} 
	}
}
