/*
 * Marks outside and inside bars. When a bar's high and low lie within the previous bar's, that
 * previous bar becomes the outside bar, and later bars staying within its range are inside bars.
 * OnCalculate keeps the outside bar's range in oBarHigh and oBarLow across calls. It writes the
 * two BoolSeries that IsInSideBar and IsOutSideBar read, and draws the range as two dotted
 * outputs.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;



namespace ValbeZa.Custom
{
    [Description("Detects outsidebars and the following insidebars. An insidebar occurs when the high and the low of the current bar are “inside” the range of the previouse bar. " +
                "The previouse bar then turns into an outsidebar until one candle breaks out of the range of the outsidebar. ")]
    public class OutsideBar : Indicator
    {
        #region #Variables
        private BoolSeries outsideBar;
        private BoolSeries insideBar;
        private DataSeries outsideBarHigh;
        private DataSeries outsideBarLow;
        private double StopOutsideBar;
        private double StopInsideBar;
        /// <summary>
        /// oBarHigh and oBarLow hold the active outside bar's range; both at zero mean none is
        /// active.
        /// </summary>
        private double oBarLow;
        private double oBarHigh;
        #endregion

        #region OnInit()

        protected override void OnInit()
        {
            outsideBar = new BoolSeries(this);
            insideBar = new BoolSeries(this);
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Green, 2), OutputSerieDrawStyle.Dot, "OutsideBarHigh"));
            Add(new OutputDescriptor(new System.Drawing.Pen(System.Drawing.Color.Red, 2), OutputSerieDrawStyle.Dot, "OutsideBarLow"));
            // Outputs[0] and Outputs[1] follow the order the descriptors were added, so this order
            // ties the high to the green dots and the low to the red.
            outsideBarHigh = Outputs[0];
            outsideBarLow = Outputs[1];
        }
		#endregion

		#region OnCalculate()
        ///<summary>
        ///Calculated. Entry point to calculate your indicator with your own formula.
        ///</summary>
        protected override void OnCalculate()
        {
            // A bar inside the last bar's range makes that bar an outside bar; the bars after it that stay inside its
            // range are inside bars, and its high and low are drawn until a bar breaks out of them.
            if (ProcessingBarIndex == 0)
                return;
            // Activity is judged by a non-zero bound, so a range whose high and low are both zero
            // counts as inactive.
            bool active = oBarHigh != 0 || oBarLow != 0;
            if (active && High[0] <= oBarHigh && Low[0] >= oBarLow)
                insideBar.Set(true);
            else if (High[0] <= High[1] && Low[0] >= Low[1])
            {
                // The new outside bar is the previous bar, so its flag and levels are written one
                // bar back (barsAgo 1).
                oBarHigh = High[1];
                oBarLow = Low[1];
                outsideBar.Set(1, true);
                insideBar.Set(true);
                outsideBarHigh.Set(1, oBarHigh);
                outsideBarLow.Set(1, oBarLow);
            }
            else
            {
                // A breakout clears the range and leaves this bar's outputs unset, which ends the
                // drawn levels.
                oBarHigh = oBarLow = 0;
                return;
            }
            // Each inside bar repeats the outside bar's levels, so the dots run flat until the
            // breakout.
            outsideBarHigh.Set(oBarHigh);
            outsideBarLow.Set(oBarLow);
        }

       

        #endregion

        #region Propertie
        [Browsable(false)]
        [XmlIgnore]
        public DataSeries OutsideBarHigh
        {
            get { return outsideBarHigh; }
        }


        [Browsable(false)]
        [XmlIgnore]
        public DataSeries OutsideBarLow
        {
            get { return outsideBarLow; }
        }
        #endregion
        #region Methods
        public bool IsInSideBar(int barsAgo)
        {
            // barsAgo counts back from the current bar; the value is the one OnCalculate set for
            // that bar.
            return insideBar[barsAgo];
        }

        public bool IsOutSideBar(int barsAgo)
        {
            return outsideBar[barsAgo];
        }
        #endregion


    }

}
