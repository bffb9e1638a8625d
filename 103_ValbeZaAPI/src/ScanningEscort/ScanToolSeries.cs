/*
 * Describes one data series for a scan: a ScanSerieType together with an optional instrument, time
 * frame and bar offset, each edited in the property grid through the attributes on its property.
 * GetLexem passes all four values unchanged into a ScanLexemSerie. ToString gives the label used
 * in the tree. For a series with no instrument, that label is also the text
 * ScanToolSimpleCalculation matches when it reads operands back from a string.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ValbeZa.Plugins.TimeFrames;
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using Converter = ValbeZa.Plugins.TimeFrames.Converter;
using ValbeZa.API.Properties;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// The element contains settings of the data series.
    /// </summary>
    internal sealed partial class ScanToolSeries : ScanTool
    {
        #region Variables

        private IInstrument _instrument;
        private int? _barsAgo;
        private ITimeFrame _timeFrame;
        /// <summary>
        /// Marked read-only for the grid, so only code sets the series type after construction.
        /// </summary>
        private ScanSerieType _type;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the ValbeZa type of content used by scan series.
        /// </summary>
        [DisplayNameLocalized("Str_ScanToolSeries_ScanSerie_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ScanToolSeries_ScanSerie_Description", typeof(ValbeZa.API.Properties.Resources))]
        [Browsable(true)]
        [CategoryGeneral]
        [ReadOnly(true)]
        public ScanSerieType ScanSerie
        {
            get { return _type; }
            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// A null instrument makes ToString fall back to the series type name and the tooltip show
        /// "-".
        /// </summary>
        [DescriptionLocalized("Str_API_Instrument_Description", typeof(ValbeZa.API.Properties.Resources))]
        [DisplayNameLocalized("Str_API_Instrument_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [Editor(typeof(InstrumentTypeGuiEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(InstrumentConverter))]
        [CategoryInput]
        [Browsable(true)]
        public IInstrument Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                _instrument = value;
            }
        }

        [TypeConverter(typeof(TimeFrameConverter))]
        [Browsable(true)]
        [DescriptionLocalized("Str_API_TimeFrame_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategoryInput]
        [DisplayNameLocalized("Str_API_TimeFrame_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        public ITimeFrame TimeFrame
        {
            get
            {
                return _timeFrame;
            }
            set
            {
                _timeFrame = value;
            }
        }

        /// <summary>
        /// Null means no offset: nothing is added to ToString and the tooltip shows "-".
        /// </summary>
        [DisplayNameLocalized("Str_ScanTool_BarsAgo_DisplayName", typeof(ValbeZa.API.Properties.Resources))]
        [DescriptionLocalized("Str_ScanTool_BarsAgo_Description", typeof(ValbeZa.API.Properties.Resources))]
        [CategoryGeneral]
        [Browsable(true)]
        public int? BarsAgo
        {
            get { return _barsAgo; }
            set
            {
                _barsAgo = value;
            }
        }

        [Browsable(false)]
        public override string TreeNodeText
        {
            get
            {
                // Tree text and ToString are the same, so changing ToString also changes the tree
                // label and the text that operand parsing compares against.
                return ToString();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// A series of the instrument on the time frame; a null instrument is the scanned instrument.
        /// </summary>
        public ScanToolSeries(IInstrument instrument, ITimeFrame timeFrame, ScanSerieType type)
        {
            _instrument = instrument;
            _timeFrame = timeFrame;
            _type = type;
        }

        public override string ToString()
        {
            IInstrument instr = Instrument;
            ITimeFrame tf = TimeFrame;

            // Without an instrument the label is only the series type name, and time frame and
            // BarsAgo are ignored; this is the form OperandTools candidates take.
            if (instr == null) return ScanSerie.ToString();

            // Symbol ABC, a time frame printing as M5 and BarsAgo 2 give "ABC: M5: 2 bars ago";
            // with no time frame the result is "ABC: 2 bars ago".
            string strBarsAgo = BarsAgo != null ? ": " + BarsAgo.Value + " bars ago" : "";

            if (tf != null)
                return instr.Symbol + ": " + tf + strBarsAgo;

            return instr.Symbol + strBarsAgo;
        }

        public override object Clone()
        {
            ScanToolSeries clone;
            // A daily time frame value is not carried over as it is; the clone gets the time frame
            // parsed from "Daily" instead, while any other time frame is passed unchanged.
            TimeFrameDailyValue dailyTf = TimeFrame as TimeFrameDailyValue;
            if (dailyTf != null)
                clone = new ScanToolSeries(Instrument, Converter.FromString("Daily"), ScanSerie);
            else clone = new ScanToolSeries(Instrument, TimeFrame, ScanSerie);
            // BarsAgo goes straight to the field because the constructor does not take it.
            clone._barsAgo = this._barsAgo;

            return clone;
        }

        public override ScanLexem GetLexem()
        {
            return new ScanLexemSerie(ScanSerie, Instrument, TimeFrame, BarsAgo);
        }

        public override string GetToolTip()
        {
            StringBuilder sb = new StringBuilder();
            // Each line falls back to "-" for a missing value, so the tooltip always has three
            // lines.
            sb.Append("Instrument: ").AppendLine(Instrument == null ? "-" : Instrument.Symbol);
            sb.Append("Time Frame: ").AppendLine(TimeFrame == null ? "-" : TimeFrame.ToString());
            sb.Append("Bars Ago: ").AppendLine(BarsAgo == null ? "-" : BarsAgo.ToString());

            return sb.ToString();
        }
        #endregion
    }
}
