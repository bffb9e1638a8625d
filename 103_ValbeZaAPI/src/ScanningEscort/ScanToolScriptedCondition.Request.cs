using System.ComponentModel;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// The scripted condition's tool: the condition and the instrument and time frame it is asked on (none: the
    /// scanned instrument on the scan's time frame).
    /// </summary>
    internal sealed partial class ScanToolScriptedCondition
    {
        public ScanToolScriptedCondition(ScriptedConditionBase condition)
        {
            _condition = condition;
            InitSeries();
        }

        [Editor(typeof(InstrumentTypeGuiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(InstrumentConverter))]
        [DescriptionLocalized("Str_API_Instrument_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_API_Instrument_DisplayName", typeof(Resources))]
        [CategoryInput]
        public IInstrument Instrument { get; set; }

        [TypeConverter(typeof(TimeFrameConverter))]
        [DescriptionLocalized("Str_API_TimeFrame_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_API_TimeFrame_DisplayName", typeof(Resources))]
        [CategoryInput]
        public ITimeFrame TimeFrame { get; set; }
    }

    internal static class InstrumentStrings
    {
        /// <summary>
        /// The instrument as the scan's lexems tell it apart: its symbol; empty for none.
        /// </summary>
        public static string ExportDescriptiveString(this IInstrument instrument)
        {
            return instrument == null ? string.Empty : instrument.Symbol;
        }
    }
}
