using System;
using System.ComponentModel;
using System.Linq;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Base for option indicators that follow the contract given by its parameters: option type,
    /// strike and expiry of an option on the charted instrument.
    /// </summary>
    public abstract class OptionInstrumentSelectorByParamsBase : OptionIndicatorBase
    {
        [Category(OptionParametersCategory)]
        [InputParameter]
        public OptionType OptionType { get; set; } = OptionType.Call;

        [Category(OptionParametersCategory)]
        [InputParameter]
        public double Strike { get; set; }

        /// <summary>
        /// Expiry date of the contract, as a date text.
        /// </summary>
        [Category(OptionParametersCategory)]
        [InputParameter]
        public string Expiry { get; set; }

        protected override IInstrument OptionInstrumentSelector()
        {
            DateTime expiry;
            bool hasExpiry = DateTime.TryParse(Expiry, out expiry);
            return GetOptions(ChartInstrument)
                .FirstOrDefault(x => x.OptionInfo.OptionType == OptionType
                                     && x.OptionInfo.Strike == Strike
                                     && (!hasExpiry || x.OptionInfo.Expiry.Date == expiry.Date));
        }
    }
}
