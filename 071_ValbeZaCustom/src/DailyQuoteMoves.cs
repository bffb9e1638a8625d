using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Beschreibung: 
    ///      # This indicator shows the qoute moves of every day, starting at the zero Line (open qoute)
    ///      # Certain instruments are tending to reverse, if the have reached a certain distance from the open qoute
    ///      # It also shows, if the symbol under water or above
    /// </summary>
    [Description("This indicator shows the qoute moves of every day, starting at the zero Line (open qoute). Certain instruments are tending to reverse, if the have reached a certain distance from the open qoute. It also shows, if the symbol under water or above.")]
    public class DailyQuoteMoves : Indicator
    {
        /// <summary>
        /// Instance fields, so the new-day flag and the day's open carry over between OnCalculate
        /// calls.
        /// </summary>
        private bool isNewDay;
        /// <summary>
        /// Moves are read against this open as zero; with an open of 100, a price of 102.5 sits 2.5
        /// above the line.
        /// </summary>
        private double dailyOpen;

        #region Lifecycle methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Blue, OutputSerieDrawStyle.Bar, "DailyClose"));
            IsOverlay = false;
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// This method is called to calculate the indicator output values.
        /// At this point the indicator output values are not initialized.
        /// Therefore you are unable to update already calculated values like DataSeries[0] at this point.
        /// </summary>
        protected override void OnCalculate()
        {
            // The first bar of a day sets the day's open, the zero line; each bar shows its close's distance from it.
            isNewDay = ProcessingBarIndex == 0 || Bars.GetTime(ProcessingBarIndex).Date != Bars.GetTime(ProcessingBarIndex - 1).Date;
            if (isNewDay)
                dailyOpen = Open[0];
            DailyClose.Set(Close[0] - dailyOpen);
        }
        #endregion

        #region Properties

        #region OUTPUT

        /// <summary>
        /// Reads output series index 0, the first output of this indicator.
        /// </summary>
        [XmlIgnore()]
        [Browsable(false)]
        public DataSeries DailyClose => Outputs[0];

        #endregion

        #endregion
    }
}
