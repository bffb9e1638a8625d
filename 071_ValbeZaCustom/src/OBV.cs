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
    }
}
