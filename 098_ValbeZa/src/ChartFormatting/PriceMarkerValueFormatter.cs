/*
 * Declares a TagChartPriceMarkerFormatter subclass that keeps an IInstrument field, with get and
 * set methods for it, and overrides FormatPriceMarkerValue, which receives the value, step, aabar
 * and onmarker arguments.
 */
using ValbeZa.Plugins;
using DRASALIA.Tags;

#nullable disable
namespace ChartFormatting
{
  internal class PriceMarkerValueFormatter : TagChartPriceMarkerFormatter
  {
    private IInstrument _instrument;

    public IInstrument GetInstrument()
    {
      return (IInstrument) null;
    }

    public void SetInstrument(IInstrument instrument)
    {
    }

    public override string FormatPriceMarkerValue(
      double value,
      double step,
      double aabar,
      bool onmarker)
    {
      return (string) null;
    }

    public PriceMarkerValueFormatter()
    {
    }
  }
}
