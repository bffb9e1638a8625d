using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

/// <summary>
/// Description:
/// How a company's stock price fares relative to its peers (or relevant asset group) is referred to as Relative Performance. 
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// The Description attribute supplies the text that property grids and designers show for this
    /// indicator, so keep it in step with the summary above.
    /// </summary>
    [Description("How a company's stock price fares relative to its peers (or relevant asset group) is referred to as Relative Performance.")]
    public class RelativePerformance : Indicator
    {
        /// <summary>
        /// The comparison instrument's closes, in the chart's time frame.
        /// </summary>
        protected override void OnBarsRequirements()
        {
            if (RelativeInstrument != null)
                Add(RelativeInstrument, TimeFrame);
        }

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, "Performance"));
            Add(new LevelLine(Color.Gray, 0, "Zero"));
            IsOverlay = false;
        }

        /// <summary>
        /// The chart instrument's gain since the first bar, in percent, less the relative
        /// instrument's gain over the same time (its bar at or before each chart bar). Without
        /// a relative instrument, or before its bars are there, the chart's own gain is plotted.
        /// </summary>
        protected override void OnCalculate()
        {
            double first = Bars.GetClose(0);
            if (first == 0)
                return;
            double performance = (Bars.GetClose(ProcessingBarIndex) / first - 1) * 100;
            IBars relative = RelativeInstrument != null && !RelativeInstrument.Equals(Bars.Instrument)
                && MultiBars.IsBarsExists(RelativeInstrument, TimeFrame)
                ? MultiBars.GetBarsItem(RelativeInstrument, TimeFrame).Bars : null;
            if (relative != null && relative.Count > 0)
            {
                int firstIndex = relative.GetBarIndex(Bars.GetTime(0));
                int index = relative.GetBarIndex(Bars.GetTime(ProcessingBarIndex));
                if (firstIndex < 0 || index < 0 || index >= relative.Count || relative.GetClose(firstIndex) == 0)
                    return;
                performance -= (relative.GetClose(index) / relative.GetClose(firstIndex) - 1) * 100;
            }
            Performance.Set(performance);
        }

#region Properties

        [Browsable(false)]// this line prevents the data series from being displayed in the indicator properties dialog, do not remove it
        [XmlIgnore()]// this line ensures that the indicator can be saved/recovered as part of a workspace, do not remove it
        public DataSeries Performance
        { 
			get { return Outputs[0]; } 
		}
		
        /// <summary>
        /// The comparison instrument is chosen in the properties dialog through the instrument
        /// editor, and the type converter turns it to and from text. It is virtual, so a derived
        /// indicator can override it.
        /// </summary>
        [InputParameter]
        [DisplayName("Relative Instrument")]
        [Editor(typeof (InstrumentTypeGuiEditor), typeof (UITypeEditor))]
        [TypeConverter(typeof(InstrumentConverter))]
        public virtual IInstrument RelativeInstrument { get; set; }


#endregion
	}
}
