namespace ProductCatalog
{
    /// <summary>
    /// One entry of a category catalogue.
    /// </summary>
    internal class CategoryItem
    {
    }
}
