/*
 * Indicator derived from IndicatorBase, marked NotUsable and described by a localized resource
 * key; it overrides the OnInit and OnCalculate hooks and hides Instrument from property grids.
 */
namespace ValbeZa.API
{
    using ValbeZa.Helper;
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.Attributes;
    using System.ComponentModel;
    
    [DescriptionLocalized("Str_CumulativeIndexIndicator_Description", typeof(ValbeZa.API.Properties.Resources))]
    [NotUsable]
    public sealed class CumulativeIndexIndicator : IndicatorBase
    {
        public CumulativeIndexIndicator()
        {
        }
        
        protected override void OnInit()
        {
        }
        
        protected override void OnCalculate()
        {
        }
        
        [Browsable(false)]
        public override IInstrument Instrument
        {
            get
            {
                // Returns null whatever the base instrument is, and the setter ignores
                // assignments, so this indicator exposes no instrument.
                return null;
            }
            set
            {
            }
        }
    }
}
