using System;
using System.Collections.Generic;
using ValbeZa.zalveTro.DTOs;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// The shop's catalogue of a store: its categories and its products with the user's subscription to
    /// each, from one reply (shop/{store}/subscriptions).
    /// </summary>
    public sealed class ShopApi
    {
        private readonly Uri _basePath;
        private readonly ApiClient _apiClient;

        public ShopApi(Uri basePath, ApiClient apiClient)
        {
            _basePath = basePath;
            _apiClient = apiClient;
        }

        public List<ShopCategoryResponse> GetShopCategories(int storeId)
        {
            return GetShopSubscriptionsResponse(storeId).Categories;
        }

        public List<ShopSubscriptionResponse> GetShopSubscriptions(int storeId)
        {
            return GetShopSubscriptionsResponse(storeId).Products;
        }

        private ShopSubscriptionsResponse GetShopSubscriptionsResponse(int storeId)
        {
            return _apiClient.Get<ShopSubscriptionsResponse>(_basePath, "shop/" + storeId + "/subscriptions");
        }
    }
}
