/*
 * Pairs two price objects with a cancel-button width and a settable Pixel value.
 */
namespace DRASALIA
{
    public interface IChartJunctionObject
    {
        IChartPriceObject Order1 { get; }
        IChartPriceObject Order2 { get; }
        int CancelButtonWidth { get; }
        int Pixel { get; set; }
    }
}
