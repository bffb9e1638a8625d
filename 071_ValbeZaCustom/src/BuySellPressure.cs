using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;

using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Helper;
/// <summary>
/// The BuySellPressure indicator displays the buy or sell pressure for the current bar
/// (trades classified as "buy" or "sell"). For this classification, a "buy" is assumed
/// any time the transaction has occurred at or above the ask. Inside trades are not taken
/// into account.
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// Only trades at or above the ask count as buys. Inside trades count for neither side.
    /// </summary>
    [Description("The BuySellPressure indicator displays the buy or sell pressure for the current bar. Furthermore, these trades are classified as “buy” or “sell”. For this classification, a “buy” is assumed any time the transaction has occurred at or above the ask. Inside trades are not taken into account.")]
    
    public class BuySellPressure : Indicator
    {
        /// <summary>
        /// Time of the bar the running state belongs to. Comparing against it tells when a new bar
        /// has begun.
        /// </summary>
        private DateTime _currentBarTime;
        /// <summary>
        /// Internal buy series, kept apart from the plotted Values.
        /// </summary>
        private DataSeries _buySeries;
        /// <summary>
        /// Internal sell series, the counterpart of the buy series.
        /// </summary>
        private DataSeries _sellSeries;
        /// <summary>
        /// Last value carried between calls.
        /// </summary>
        private double _lastValue;
        /// <summary>
        /// Bar index carried between calls. Together with the bar time it ties the stored value to
        /// one bar.
        /// </summary>
        private int _lastBar;

        #region Methods

        protected override void OnInit()
        {
        }

        protected override void OnCalculate()
        {
        }

        #endregion

        #region Properties settable in Dialog

        #endregion
        
        
        #region Properties not settable in dialog

        /// <summary>
        /// Maps to Values[0]. Index order matters to callers that read the series by position.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries BuyPressure
        {
            get { return Outputs[0]; }
        }

        /// <summary>
        /// Maps to Values[1], the slot after BuyPressure.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore()]
        public DataSeries SellPressure
        {
            get { return Outputs[1]; }
        }

        #endregion
    }
}
