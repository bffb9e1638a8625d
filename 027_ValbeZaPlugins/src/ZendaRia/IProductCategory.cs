using System.Collections.Generic;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A product category that may hold nested subcategories forming a tree.
    /// </summary>
    public interface IProductCategory
    {
        /// <summary>
        /// Gets the name of the category.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the id of the category.
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Gets the collection of subcategories.
        /// </summary>
        IEnumerable<IProductCategory> SubCategories { get; }

    }
}
