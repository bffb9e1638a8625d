/*
 * Plots the latest value of each mapped field of the selected option on every calculation. The
 * caption shows the contract's name and input price type.
 */
using ValbeZa.Plugins;
using System.ComponentModel;
using ValbeZa.API;

namespace ValbeZa.Custom.Indicators
{
    [Description("Output real-time values for selected Option")]
    public class OptionMultilineListener : OptionMultiSeriesSelectorBase
    {
        protected override void OnInit()
        {
            base.OnInit();
            SetCaptionWithParameter($"{OptionInstrumentSelector()?.Name}'{InputPriceType}'");
        }

        protected override void OnCalculate()
        {
            if (!IsOptionExists)
                return;

            // Nothing is plotted until a field has been mapped to an output.
            if (InputPlotGroupMap.Count == 0)
                return;

            foreach (var optionFieldPlotGroup in InputPlotGroupMap)
                PlotValue(optionFieldPlotGroup.Key);
        }
    }
}
