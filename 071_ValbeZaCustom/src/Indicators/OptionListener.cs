using System.ComponentModel;
using System.Drawing.Design;
using ValbeZa.API;
using ValbeZa.Custom.Indicators;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.Custom.Indicators
{
    /// <summary>
    /// Output real-time value for selected Option
    /// </summary>
    [Description("Output real-time value for selected Option")]
    public class OptionListener : OptionInstrumentSelectorByParamsBase
    {
        /// <summary>
        /// The InputParameter attribute marks this as an indicator input. Its caption and tooltip
        /// come from localized resource strings, not literal text.
        /// </summary>
        [InputParameter]
        [DescriptionLocalized("Str_OptionIndicator_Field_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_OptionIndicator_Field_DisplayName", typeof(Resources))]
        [Category("Option Update")]
        public OptionUpdateType OptionUpdateType { get; set; }

        /// <summary>
        /// Runtime output, so it is hidden from the property grid and excluded from XML settings.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries OptionSeries { get { return Outputs.Count > 0 ? Outputs[0] : null; } }

        protected override void OnInit()
        {
            base.OnInit();
            InitFieldOutput(OptionUpdateType, OptionType, $"{OptionUpdateType} {OptionType} {Strike} {Expiry}");
        }

        /// <summary>
        /// Called when a value changes in the properties editor.
        /// </summary>
        /// <remarks>The caption follows the field and the contract chosen.</remarks>
        protected override bool OnPropertiesEditorPropertyChanged(PropertyValueChangedEventArgs args)
        {
            SetCaptionWithParameter($"{OptionUpdateType} {OptionType} {Strike} {Expiry}");
            return true;
        }

        protected override void OnCalculate()
        {
            // Nothing is plotted until the selector finds a contract.
            if (IsOptionExists)
                PlotValue(OptionUpdateType);
        }
    }
}
