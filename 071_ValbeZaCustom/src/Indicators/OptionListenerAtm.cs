/*
 * Plots one live value, chosen by OptionUpdateType, for the option contract that the manual
 * selector base picks. OnInit sets up a single output captioned with "ATM" in place of a strike
 * and expiry. OnCalculate plots only once a contract exists.
 */
using System.ComponentModel;
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Custom.Indicators;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System.Xml.Serialization;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Output option real-time value for ATM Option
    /// </summary>
    [Description("Output option real-time value for ATM Option")]
    public class OptionListenerAtm : OptionInstrumentSelectorManualBase
    {
        /// <summary>
        /// The same field is read both in OnInit, to set up the output, and in OnCalculate, to
        /// choose what is plotted.
        /// </summary>
        [InputParameter]
        [Category("Option Update")]
        [DescriptionLocalized("Str_OptionIndicator_Field_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_OptionIndicator_Field_DisplayName", typeof(Resources))]
        public OptionUpdateType OptionUpdateType { get; set; }

        /// <summary>
        /// Null until an output has been added.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries OptionSeries { get { return Outputs.Count > 0 ? Outputs[0] : null; } }

        protected override void OnInit()
        {
            base.OnInit();
            // For example, Bid gives a caption of "Bid", then the option type, then "ATM".
            InitFieldOutput(OptionUpdateType, OptionType, $"{OptionUpdateType} {OptionType} ATM");
        }

        protected override void OnCalculate()
        {
            // Nothing is plotted until the selector finds a contract.
            if (IsOptionExists)
                PlotValue(OptionUpdateType);
        }
    }
}
