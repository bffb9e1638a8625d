using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// LowestLowIndex delivers the index of the bar with the lowest low within a predefined number of periods.
    /// </summary>
    [Description("LowestLowIndex delivers the index of the bar with the lowest low within a predefined number of periods.")]
    public class LowestLowIndex : Indicator
    {
        /// <summary>
        /// Plots and a default BarsBack must be set here, before OnCalculate runs.
        /// </summary>
        protected override void OnInit()
        {
        }

    #region Methods

        /// <summary>
        /// Searches the last BarsBack bars; when lows are equal, which bar's index is returned
        /// depends on the comparison used.
        /// </summary>
        protected override void OnCalculate()
        {
        }

    #endregion
    #region Properties
        /// <summary>
        /// Number of historical bars
        /// </summary>
        [DisplayName("Bars Back")]
        [InputParameter]
        [Description("Number of historical bars")]
        public int BarsBack { get; set; }

        [XmlIgnore, Browsable(false)]
        public DataSeries LowestLow
        {
            // Reads the first plot, so one plot must be added before this property is used.
            get { return Outputs[0]; }
        }

        #endregion
    }
}
