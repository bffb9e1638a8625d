/*
 * Declares a TagChartPriceMarkerFormatter subclass for instrument price markers that holds an
 * IInstrument field with get and set methods and overrides FormatPriceMarkerValue with the value,
 * step, aabar and onmarker arguments.
 */
using ValbeZa.Plugins;
using DRASALIA.Tags;

#nullable disable
namespace InstrumentPriceMarkers
{
  internal class InstrumentPriceMarkerFormatter : TagChartPriceMarkerFormatter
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

    public InstrumentPriceMarkerFormatter()
    {
    }
  }
}
