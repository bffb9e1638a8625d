using System.Collections.Generic;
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
/// This indicator shows us the current buy or sell pressure based on the volume.
/// For this, trades are classified as "buy" or "sell", whereby for the classification, 
/// a "buy" is assumed any time the transaction is executed at or above the ask. 
/// A transaction at or below the bid is considered a "sell".
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// Trades at or above the ask count as buys, and trades at or below the bid count as sells.
    /// </summary>
    [Description("This indicator shows us the current buy or sell pressure based on the volume. For this, trades are classified as “buy” or “sell”, whereby for the classification, a “buy” is assumed any time the transaction is executed at or above the ask. A transaction at or below the bid is considered a “sell”.")]
    
    public class BuySellVolume : Indicator
    {
        /// <summary>
        /// Field state persists across OnCalculate calls for the life of the instance.
        /// </summary>
        private double _inBars;
        private double _prodVol;
        /// <summary>
        /// The lists are readonly, so the reference is fixed and only the contents can change.
        /// </summary>
        private readonly List<double> _buyvol = new List<double>();
        private readonly List<double> _sellvol = new List<double>();
        /// <summary>
        /// Flag carried between calls.
        /// </summary>
        private bool _nochange;
        private double _dist;
        private int _tol;

        #region Methods

        protected override void OnInit()
        {
            Add(new OutputDescriptor(Color.Red, OutputSerieDrawStyle.Bar, "SellVolume"));
            Add(new OutputDescriptor(Color.Green, OutputSerieDrawStyle.Bar, "BuyVolume"));
            IsOverlay = false;
        }

        /// <summary>
        /// A trade at or above the ask is a buy, at or below the bid a sell, counted to the last bar.
        /// </summary>
        protected override void OnLevel1(Level1Args e)
        {
            if (e.MarketDataType != MarketDataType.Last || _buyvol.Count == 0)
                return;
            if (e.AskPrice > 0 && e.Price >= e.AskPrice)
                _buyvol[_buyvol.Count - 1] += e.Volume;
            else if (e.BidPrice > 0 && e.Price <= e.BidPrice)
                _sellvol[_sellvol.Count - 1] += e.Volume;
        }

        protected override void OnCalculate()
        {
            // Each bar shows the volume traded at or above the ask (buys) and at or below the bid (sells) while it ran.
            while (_buyvol.Count <= ProcessingBarIndex)
            {
                _buyvol.Add(0);
                _sellvol.Add(0);
            }
            if (_buyvol[ProcessingBarIndex] + _sellvol[ProcessingBarIndex] == 0)
                return;
            BuyVolume.Set(_buyvol[ProcessingBarIndex]);
            SellVolume.Set(_sellvol[ProcessingBarIndex]);
        }

        #endregion

        #region Properties not settable in dialog

        /// <summary>
        /// Sell volume comes first (Values[0]), the reverse of BuySellPressure's order. Check the
        /// index when reading by position.
        /// </summary>
        [Browsable(false)]
        public DataSeries SellVolume
        {
            get { return Outputs[0]; }
        }

        /// <summary>
        /// Maps to Values[1]. It is hidden from the property grid but, unlike the other series
        /// here, has no XmlIgnore.
        /// </summary>
        [Browsable(false)]
        public DataSeries BuyVolume
        {
            get { return Outputs[1]; }
        }

        #endregion
    }
}
