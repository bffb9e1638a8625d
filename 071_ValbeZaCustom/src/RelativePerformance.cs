using System.ComponentModel;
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
        protected override void OnBarsRequirements()
        {
        }

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

#region Properties

        [Browsable(false)]// this line prevents the data series from being displayed in the indicator properties dialog, do not remove it
        [XmlIgnore()]// this line ensures that the indicator can be saved/recovered as part of a workspace, do not remove it
        public DataSeries Performance
        { 
			get { return null; } 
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
