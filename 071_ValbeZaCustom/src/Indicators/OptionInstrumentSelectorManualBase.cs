/*
 * Chooses the option contract to follow from the charted instrument's unexpired options of the
 * chosen type. They are sorted by expiry, then strike, and the first strike at or above the
 * underlying's last price is taken. The choice is made again on each call.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Custom.Indicators
{
    public abstract class OptionInstrumentSelectorManualBase : OptionIndicatorBase
    {
        private OptionType _optionType = OptionType.Call;

        #region Settings

        /// <summary>
        /// Type of option (Call/Put)
        /// </summary>
        [Category(OptionParametersCategory)]
        [DisplayNameLocalized("Str_OptionIndicator_OptionType_DisplayName", typeof(Resources))]
        [DescriptionLocalized("Str_OptionIndicator_OptionType_Description", typeof(Resources))]
        [InputParameter]
        public OptionType OptionType
        {
            get => _optionType;
            set => _optionType = value;
        }

        #endregion Settings

        protected override IInstrument OptionInstrumentSelector()
        {
            var instrument = ChartInstrument;
            var list = GetOptions(instrument)
.Where(x => x.OptionInfo.OptionType == OptionType)
                        .OrderBy(x => x.OptionInfo.Expiry)
                        .ThenBy(x => x.OptionInfo.Strike)
                        .ToList();

            Level1Quote lastQuote = Core.RealtimeManager.GetLastQuote(instrument);
            double last = lastQuote != null ? lastQuote.LastPrice : 0;
            // Strikes 95, 100 and 105 at the nearest expiry with a last price of 101 give 105.
            // With no quote, last is 0, so the first contract wins, as it also does when no strike
            // is high enough. An empty list gives null.
            var closestInst =list.FirstOrDefault(x => x.OptionInfo.Strike >= last)
                                ?? list.FirstOrDefault();
            return closestInst;
        }
    }
}
