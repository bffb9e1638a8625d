/*
 * Holds a label together with a sequence of products and a sequence of categories; the constructor
 * sets all three once through readonly fields.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.zalveTro;

namespace ProductCatalog {
    internal class CategorySet {
        /// <summary>
        /// Shared instance with an empty label and empty product and category sequences.
        /// </summary>
        public static readonly CategorySet EmptyInstance = new CategorySet(string.Empty, Enumerable.Empty<Product>(), Enumerable.Empty<ProductCategory>());
        internal readonly string Label;
        internal readonly IEnumerable<ProductCategory> Categories;
        internal readonly IEnumerable<Product> Products;
        
        /// <summary>
        /// Keeps the given sequences by reference without enumerating them.
        /// </summary>
        internal CategorySet(string token, IEnumerable<Product> products, IEnumerable<ProductCategory> categories)
        {
            Label = token;
            Categories = categories;
            Products = products;
        }
    }
}
