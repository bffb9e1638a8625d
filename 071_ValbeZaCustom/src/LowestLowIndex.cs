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
        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Red, "LowestLow"));
        }

    #region Methods

        /// <summary>
        /// Searches the last BarsBack bars; when lows are equal, which bar's index is returned
        /// depends on the comparison used.
        /// </summary>
        protected override void OnCalculate()
        {
            // How many bars ago the lowest low of the last BarsBack bars stands; of equal lows, the latest.
            if (BarsBack <= 0)
                return;
            int lowest = 0;
            for (int barsAgo = 1; barsAgo < System.Math.Min(BarsBack, ProcessingBarIndex + 1); barsAgo++)
                if (Low[barsAgo] < Low[lowest])
                    lowest = barsAgo;
            LowestLow.Set(lowest);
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
