/*
 * Holds one label together with a sequence of category items and a sequence of product categories,
 * and offers a shared empty instance.
 */
#region Using directives

using System.Collections.Generic;
using System.Linq;
using ValbeZa.zalveTro;

#endregion

// ReSharper disable once CheckNamespace
namespace ProductCatalog
{
    internal class CategoryCatalog
    {
        /// <summary>
        /// Single static instance with an empty label and empty sequences, shared by every caller.
        /// </summary>
        public static readonly CategoryCatalog Empty =
            new CategoryCatalog("", Enumerable.Empty<CategoryItem>(),
                Enumerable.Empty<ProductCategory>());

        internal readonly string Label;

        internal readonly IEnumerable<ProductCategory> Categories;

        internal readonly IEnumerable<CategoryItem> Items;

        internal CategoryCatalog(string label, IEnumerable<CategoryItem> items,
            IEnumerable<ProductCategory> categories)
        {
            Label = label;
            // Stores the references as passed without copying, so a lazy LINQ query passed in runs
            // again on each enumeration.
            Items = items;
            Categories = categories;
        }
    }

}
