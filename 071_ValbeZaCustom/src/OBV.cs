using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The On Balance Volume Indicator shows the buy or sell pressure. The volume is cumulatively added for each day with a positive close, and subtracted for days with a close smaller than the open.
    /// </summary>
    [Description("The On Balance Volume Indicator shows the buy or sell pressure. The volume is cumulatively added for each day with a positive close, and subtracted for days with a close smaller than the open.")]
    public class OBV : Indicator
    {
        #region OnInit()

        protected override void OnInit()
        {
            IsOverlay = false;
            Add(new OutputDescriptor(System.Drawing.Color.Blue, "OBV"));
        }
		#endregion

		#region OnCalculate()
        ///<summary>
        ///Calculated. Entry point to calculate your indicator with your own formula.
        ///</summary>
        protected override void OnCalculate()
        {
            // The volume is added on a close above the last, taken off on one below it.
            if (ProcessingBarIndex == 0)
                OutSeries.Set(0);
            else if (Close[0] > Close[1])
                OutSeries.Set(OutSeries[1] + Volume[0]);
            else if (Close[0] < Close[1])
                OutSeries.Set(OutSeries[1] - Volume[0]);
            else
                OutSeries.Set(OutSeries[1]);
        }
        #endregion
    }
}
