/*
 * A scan block that uses the result of another saved scan, optionally a number of bars ago.
 * GetLexem saves the scan with BarsAgo, and FromLexem rebuilds the tool when the lexem holds a
 * scan. The tree label and the text both start from the scan's name. Clone makes an independent
 * copy of the scan through TASerializator.
 */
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
        private readonly ScanBase _scan;

        /// <summary>
        /// Null means no bars-ago suffix in the text, and the lexem is built with null.
        /// </summary>
        private int? _barsAgo;

        [Browsable(false)]
        public ScanBase Scan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _scan; }
        }

        [DescriptionLocalized("Str_ScanToolScan_Name_Description", typeof(Resources))]
        [Browsable(true)]
        [DisplayNameLocalized("Str_ScanToolScan_Name_DisplayName", typeof(Resources))]
        [CategoryGeneral]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _scan.Name; }
        }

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
            get { return _barsAgo; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _barsAgo = value; }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _scan.Name + GetTimeFrameStr(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // For example, a scan named "Gap" with BarsAgo 2 gives "Scan: Gap (2 bars ago)".
            return "Scan: " + TreeNodeText + (_barsAgo != null ? " (" + _barsAgo + " bars ago)" : "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScanToolScan(ScanBase scan)
        {
            _scan = scan;
        }

        /// <summary>
        /// Gives the time frame as text for the block label: empty for the scan's own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetTimeFrameStr()
        {
            return TimeFrame != null ? " (" + TimeFrame + ")" : string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ScanLexem GetLexem()
        {
            // The lexem holds this tool's scan object itself, not a copy.
            return new ScanLexemScan(_scan, _barsAgo);
        }

        /// <summary>
        /// The clone gets a copy of the scan with the same parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            var serializator = new TASerializator(null);
            // If the restore yields no ScanBase, the clone shares the original scan. BarsAgo and
            // the grid are copied.
            return new ScanToolScan(serializator.Restore(serializator.Save(_scan)) as ScanBase ?? _scan) { _barsAgo = _barsAgo, PropertyGrid = PropertyGrid };
        }
    }
}
