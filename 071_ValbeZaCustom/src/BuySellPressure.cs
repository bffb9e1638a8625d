using System;
using System.Drawing;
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
            Add(new OutputDescriptor(Color.Green, "BuyPressure"));
            Add(new OutputDescriptor(Color.Red, "SellPressure"));
            IsOverlay = false;
            _buySeries = new DataSeries(this);
            _sellSeries = new DataSeries(this);
        }

        /// <summary>
        /// A trade at or above the ask is a buy, at or below the bid a sell; inside trades are not counted.
        /// </summary>
        protected override void OnLevel1(Level1Args e)
        {
            if (e.MarketDataType != MarketDataType.Last || _buySeries == null)
                return;
            if (e.AskPrice > 0 && e.Price >= e.AskPrice)
                _buySeries.Set(_buySeries[0] + e.Volume);
            else if (e.BidPrice > 0 && e.Price <= e.BidPrice)
                _sellSeries.Set(_sellSeries[0] + e.Volume);
        }

        protected override void OnCalculate()
        {
            // A new bar starts its own counts; the pressure is each side's share in percent of the bar's classified volume.
            if (ProcessingBarIndex != _lastBar || Bars.GetTime(ProcessingBarIndex) != _currentBarTime)
            {
                _lastBar = ProcessingBarIndex;
                _currentBarTime = Bars.GetTime(ProcessingBarIndex);
                _buySeries.Set(0);
                _sellSeries.Set(0);
            }
            double total = _buySeries[0] + _sellSeries[0];
            if (total == 0)
                return;
            _lastValue = 100 * _buySeries[0] / total;
            BuyPressure.Set(_lastValue);
            SellPressure.Set(100 - _lastValue);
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
