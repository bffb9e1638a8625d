/*
 * Holds a minimum and a per-unit amount; Calculate takes a quantity and a price.
 */
namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// Commission settings.
    /// </summary>
    public interface ICommissionSettings : IDefaultable
    {
        double MinValue { get; }
        double AmountPerUnit { get; }
        bool IsValid { get; }
        double Calculate(int quantity, double price);
    }
}
