using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.API.ScanningEscort
{
    internal sealed partial class ScanToolScan : ScanTool
    {
        /// <summary>
        /// The saved scan this block refers to. It is set once.
        /// </summary>
        private readonly ScanBase _scan;

        /// <summary>
        /// Null means the scan is evaluated on the current bar.
        /// </summary>
        private int? _barsAgo;

        [Browsable(false)]
        public ScanBase Scan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [DescriptionLocalized("Str_ScanToolScan_Name_Description", typeof(Resources))]
        [Browsable(true)]
        [DisplayNameLocalized("Str_ScanToolScan_Name_DisplayName", typeof(Resources))]
        [CategoryGeneral]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// The converter and editor let the user pick the instrument in the grid. The getter
        /// returns null here, and the setter drops the value.
        /// </summary>
        [TypeConverter(typeof(InstrumentConverter))]
        [Editor(typeof(InstrumentTypeGuiEditor), typeof(UITypeEditor))]
        [DescriptionLocalized("Str_API_Instrument_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_API_Instrument_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryInput]
        public IInstrument Instrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// The getter returns null here, and the setter drops the value.
        /// </summary>
        [Browsable(true)]
        [DescriptionLocalized("Str_API_TimeFrame_Description", typeof(Resources))]
        [TypeConverter(typeof(TimeFrameConverter))]
        [DisplayNameLocalized("Str_API_TimeFrame_DisplayName", typeof(Resources))]
        [CategoryInput]
        public ITimeFrame TimeFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [DescriptionLocalized("Str_ScanTool_BarsAgo_Description", typeof(Resources))]
        [DisplayNameLocalized("Str_ScanTool_BarsAgo_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        public int? BarsAgo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        /// <summary>
        /// Gives the time frame as text for the block label. It returns null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetTimeFrameStr()
        {
            return null;
        }

        /// <summary>
        /// Returns null here, so the scan gets no token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            return null;
        }
    }
}
