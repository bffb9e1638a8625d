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
        /// <summary>
        /// Per-bar flags, read back through IsInSideBar and IsOutSideBar with a barsAgo offset.
        /// </summary>
        private BoolSeries outsideBar;
        private BoolSeries insideBar;
        /// <summary>
        /// Per-bar high and low of the outside bar in effect, exposed as read-only series for other
        /// code.
        /// </summary>
        private DataSeries outsideBarHigh;
        private DataSeries outsideBarLow;
        private double StopOutsideBar;
        private double StopInsideBar;
        private double oBarLow;
        private double oBarHigh;
        #endregion

        #region OnInit()

        protected override void OnInit()
        {
        }
		#endregion

		#region OnCalculate()
        ///<summary>
        ///Calculated. Entry point to calculate your indicator with your own formula.
        ///</summary>
        protected override void OnCalculate()
        {
        }

       

        #endregion

        #region Propertie
        /// <summary>
        /// This series has a getter only and is kept out of the grid and the saved XML, so callers
        /// read it but cannot replace it.
        /// </summary>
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
        /// <summary>
        /// barsAgo counts back from the current bar, with 0 meaning the current bar.
        /// </summary>
        public bool IsInSideBar(int barsAgo)
        {
            return insideBar[barsAgo];
        }

        public bool IsOutSideBar(int barsAgo)
        {
            return outsideBar[barsAgo];
        }
        #endregion


    }

}
