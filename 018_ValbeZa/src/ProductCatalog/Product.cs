namespace ProductCatalog
{
    /// <summary>
    /// A product of a category set, the key of the product symbol map.
    /// </summary>
    internal class Product
    {
    }
}
