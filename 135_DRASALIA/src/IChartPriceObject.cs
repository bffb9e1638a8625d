/*
 * An object with a settable price and a cancel-button width.
 */
namespace DRASALIA
{
    public interface IChartPriceObject
    {
        double Price { get; set; }
        int CancelButtonWidth { get; }
    }
}
