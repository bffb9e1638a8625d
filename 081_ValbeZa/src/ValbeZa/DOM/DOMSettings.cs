using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Helper.Extensions;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TypeConverters;
using ValbeZa.Plugins.Xml;
using PriceHistogramParams = ValbeZa.Plugins.PriceHistogramParams;

namespace ValbeZa.DOM
{
    /// <summary>
    /// Class DOMSettings is a new Class
    /// </summary>
    public partial class DOMSettings : SettingsBase<DOMSettings>
    {
        #region Default Settings

        /// <summary>
        /// Shared reference instance built from the field initializers alone; every ShouldSerialize
        /// method that reads DefaultSettings compares against it, so nothing may ever assign to its
        /// properties, or the defaults written to XML would shift for every instance.
        /// </summary>
        private static readonly DOMSettings DefaultSettings = new DOMSettings();

        #region Colors

        /// <summary>
        /// Each colour default here must match the DefaultValue attribute on its property; the
        /// attribute drives the PropertyGrid reset and bold display, while the ShouldSerialize
        /// methods compare against these fields through DefaultSettings.
        /// </summary>
        private Color _increaseColor = Color.Lime;
        private Color _decreaseColor = Color.Red;
        private Color _workingOrderBackColor = Color.LightGreen;
        private Color _workingOrderForeColor = Color.Black;
        private Color _pendingOrderBackColor = Color.Orange;
        private Color _pendingOrderForeColor = Color.Black;

        private Color _headerBackColor = Color.DarkGray;
        private Color _defaultPriceBackColor = Color.White;
        private Color _defaultSizeBackColor = Color.WhiteSmoke;
        private Color _flatTradeBackColor = Color.LightGray;
        private Color _longTradeBackColor = Color.LimeGreen;
        private Color _shortTradeBackColor = Color.Red;
        private Color _tradePriceBackColor = Color.SandyBrown;

        private Color _holdColor = Color.Yellow;
        private Color _stopOrderSizeBackColor = Color.Salmon;
        private Color _limitOrderSizeBackColor = Color.LightBlue;
        private Color _stopLimitOrderSizeBackColor = Color.Violet;
        private Color _cancelOrderBackColor = Color.Red;
        private Color _cancelOrderForeColor = Color.Black;
        private Color _headerHoldBackColor = Color.Red;

        private Color _highlightPriceBackColor = Color.PaleGoldenrod;

        private Color _stopOrderSizeForeColor = Color.Black;
        private Color _limitOrderSizeForeColor = Color.Black;
        private Color _stopLimitOrderSizeForeColor = Color.Black;
        private Color _defaultSizeForeColor = Color.Black;
        private Color _highlightPriceForeColor = Color.Black;
        private Color _flatTradeForeColor = Color.Black;
        private Color _longTradeForeColor = Color.Black;
        private Color _shortTradeForeColor = Color.Black;

        private Color _headerHoldForeColor = Color.Black;
        private Color _headerForeColor = Color.Black;
        private Color _defaultPriceForeColor = Color.Black;
        private Color _tradePriceForeColor = Color.Black;

        private Color _longPositionBackColor = Color.GreenYellow;
        private Color _longPositionForeColor = Color.Black;
        private Color _shortPositionBackColor = Color.IndianRed;
        private Color _shortPositionForeColor = Color.Black;
        private Color _flatPositionBackColor = Color.Gray;
        private Color _flatPositionForeColor = Color.Black;

        private Color _buySellRelationBuyColor = Color.Red;
        private Color _buySellRelationBuyForeColor = Color.Black;
        private Color _buySellRelationBuyBackColor = Color.LightCoral;
        private Color _buySellRelationSellColor = Color.Lime;
        private Color _buySellRelationSellForeColor = Color.Black;
        private Color _buySellRelationSellBackColor = Color.GreenYellow;

        #endregion

        /// <summary>
        /// Declared const rather than as fields because attribute arguments such as DefaultValue
        /// need compile-time constants; the property initializers and ShouldSerialize methods share
        /// the same constant, so changing it here moves all three together.
        /// </summary>
        private const int _updatesRate = 5;
        private const int _sizeSummariesLevelsCount = 5;
        private const int _priceLevelsCount = 10;
        private const bool _boldSizeSummaries = true;
        private const bool _showToolTipIfValueNotVisible = true;

        private const bool _cumVolOnLast = false;
        private const bool _sizesJaldaVel = false;
        private const bool _volumeHistogramEnable = true;
        private Color _volumeHistogramSellSideBackColor = Color.Red;
        private Color _volumeHistogramBuySideBackColor = Color.GreenYellow;
        private Color _volumeHistogramCumulatedVolumeColor = Color.DarkCyan;
        private Color _volumeHistogramMaxVolumeColor = Color.Red;
        private Color _askPriceColor = Color.DarkRed;
        private Color _bidPriceColor = Color.Green;

        private const bool _showSpreadPrices = true;

        #region Time and Sales
        private const bool _timeSalesEnable = true;
        private const bool _showLastTimeSales = true;
        private Color _lastTimeSalesBackColor = Color.Yellow;
        private Color _lastTimeSalesForeColor = Color.Black;
        #endregion

        private Font _font = new Font("Segoe UI", 8.00F, FontStyle.Regular, GraphicsUnit.Point,((byte) (204)));

        #region Sizes
        private int _maxDomWidth = 750;
        private int _tradingPadWidth = 500;
        private int _rowHeight = 15;
        private double _tradeRowHeightRatio = 1.25;
        private int _ordersColumWidth = 40;
        private float _sizesColumRelWidth = 1;
        private float _pricesColumRelWidth = 1;
        #endregion

        #region Quick Trading

        private const bool _showQuickTradingButtons = true;

        #endregion

        #region Price Volume Histogram

        private const bool _showPriceVolumeHistogram = true;
        private PriceHistogramParams.CalculationMode _priceHistogramMode = PriceHistogramParams.CalculationMode.Ticks;
        private int _columnPriceVolumeHistogramWidth = 40;

        #endregion

        #endregion

        /// <summary>
        /// Delegates to SettingsBase; any state that is not a plain field or auto-property has to
        /// be copied there, because nothing is added here.
        /// </summary>
        public override DOMSettings Clone()
        {
            return base.Clone();
        }
        
        /// <summary>
        /// XmlElement with typeof(XmlColor) makes the serializer write this member as an XmlColor
        /// element, so XmlColor has to convert to and from Color for the value to survive a save
        /// and load.
        /// </summary>
        [DisplayName("Price Increase Color")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Lime")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the increase color.
		/// </summary>
		/// <returns>The increase color.</returns>
        public Color IncreaseColor
        {
            get { return _increaseColor; }
            set { _increaseColor = value; }
        }
        /// <summary>
        /// XmlSerializer and the PropertyGrid both find this method by its name pattern,
        /// ShouldSerialize plus the exact property name. When it returns false the value is left
        /// out of the XML and shown as not modified in the grid. Renaming the property without
        /// renaming this method silently makes the value always written.
        /// </summary>
        public bool ShouldSerializeIncreaseColor()
        {
            // Color equality compares the stored name and state as well as ARGB, so
            // Color.FromArgb(255, 0, 255, 0) is not equal to Color.Lime and would still be written
            // even though it looks the same.
            return IncreaseColor != DefaultSettings._increaseColor;
        }

        [DisplayName("Price Decrease Color")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the decrease color.
		/// </summary>
		/// <returns>The decrease color.</returns>
        public Color DecreaseColor
        {
            get { return _decreaseColor; }
            set { _decreaseColor = value; }
        }
        public bool ShouldSerializeDecreaseColor()
        {
            return DecreaseColor != DefaultSettings._decreaseColor;
        }


        [DisplayName("Working Order BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "LightGreen")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the working order back.
		/// </summary>
		/// <returns>The color of the working order back.</returns>
        public Color WorkingOrderBackColor
        {
            get { return _workingOrderBackColor; }
            set { _workingOrderBackColor = value; }
        }
        public bool ShouldSerializeWorkingOrderBackColor()
        {
            return WorkingOrderBackColor != DefaultSettings._workingOrderBackColor;
        }

        [DisplayName("Working Order ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the working order fore.
		/// </summary>
		/// <returns>The color of the working order fore.</returns>
        public Color WorkingOrderForeColor
        {
            get { return _workingOrderForeColor; }
            set { _workingOrderForeColor = value; }
        }
        public bool ShouldSerializeWorkingOrderForeColor()
        {
            return WorkingOrderForeColor != DefaultSettings._workingOrderForeColor;
        }

        [DisplayName("Pending Order BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Orange")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the pending order back.
		/// </summary>
		/// <returns>The color of the pending order back.</returns>
        public Color PendingOrderBackColor
        {
            get { return _pendingOrderBackColor; }
            set { _pendingOrderBackColor = value; }
        }
        public bool ShouldSerializePendingOrderBackColor()
        {
            return PendingOrderBackColor != DefaultSettings._pendingOrderBackColor;
        }

        [DisplayName("Pending Order ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the pending order fore.
		/// </summary>
		/// <returns>The color of the pending order fore.</returns>
        public Color PendingOrderForeColor
        {
            get { return _pendingOrderForeColor; }
            set { _pendingOrderForeColor = value; }
        }
        public bool ShouldSerializePendingOrderForeColor()
        {
            return PendingOrderForeColor != DefaultSettings._pendingOrderForeColor;
        }


        [DisplayName("Header BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "DarkGray")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the header back.
		/// </summary>
		/// <returns>The color of the header back.</returns>
        public Color HeaderBackColor
        {
            get { return _headerBackColor; }
            set { _headerBackColor = value; }
        }
        public bool ShouldSerializeHeaderBackColor()
        {
            return HeaderBackColor != DefaultSettings._headerBackColor;
        }

        [DisplayName("Default Price BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "White")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the default price back.
		/// </summary>
		/// <returns>The color of the default price back.</returns>
        public Color DefaultPriceBackColor
        {
            get { return _defaultPriceBackColor; }
            set { _defaultPriceBackColor = value; }
        }
        public bool ShouldSerializeDefaultPriceBackColor()
        {
            return DefaultPriceBackColor != DefaultSettings._defaultPriceBackColor;
        }

        [DisplayName("Default Buy/Sell BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "WhiteSmoke")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the default size back.
		/// </summary>
		/// <returns>The color of the default size back.</returns>
        public Color DefaultSizeBackColor
        {
            get { return _defaultSizeBackColor; }
            set { _defaultSizeBackColor = value; }
        }
        public bool ShouldSerializeDefaultSizeBackColor()
        {
            return DefaultSizeBackColor != DefaultSettings._defaultSizeBackColor;
        }

        [DisplayName("Flat Trade BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "LightGray")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the flat trade back.
		/// </summary>
		/// <returns>The color of the flat trade back.</returns>
        public Color FlatTradeBackColor
        {
            get { return _flatTradeBackColor; }
            set { _flatTradeBackColor = value; }
        }
        public bool ShouldSerializeFlatTradeBackColor()
        {
            return FlatTradeBackColor != DefaultSettings._flatTradeBackColor;
        }

        [DisplayName("Long Trade BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "LimeGreen")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the long trade back.
		/// </summary>
		/// <returns>The color of the long trade back.</returns>
        public Color LongTradeBackColor
        {
            get { return _longTradeBackColor; }
            set { _longTradeBackColor = value; }
        }
        public bool ShouldSerializeLongTradeBackColor()
        {
            return LongTradeBackColor != DefaultSettings._longTradeBackColor;
        }

        [DisplayName("Short Trade BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the short trade back.
		/// </summary>
		/// <returns>The color of the short trade back.</returns>
        public Color ShortTradeBackColor
        {
            get { return _shortTradeBackColor; }
            set { _shortTradeBackColor = value; }
        }
        public bool ShouldSerializeShortTradeBackColor()
        {
            return ShortTradeBackColor != DefaultSettings._shortTradeBackColor;
        }

        [DisplayName("Trade Price BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "SandyBrown")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the trade price back.
		/// </summary>
		/// <returns>The color of the trade price back.</returns>
        public Color TradePriceBackColor
        {
            get { return _tradePriceBackColor; }
            set { _tradePriceBackColor = value; }
        }
        public bool ShouldSerializeTradePriceBackColor()
        {
            return TradePriceBackColor != DefaultSettings._tradePriceBackColor;
        }


        [DisplayName("Hold BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Yellow")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the hold.
		/// </summary>
		/// <returns>The color of the hold.</returns>
        public Color HoldColor
        {
            get { return _holdColor; }
            set { _holdColor = value; }
        }
        public bool ShouldSerializeHoldColor()
        {
            return HoldColor != DefaultSettings._holdColor;
        }

        [DisplayName("Stop Order Buy/Sell BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Salmon")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the stop order size back.
		/// </summary>
		/// <returns>The color of the stop order size back.</returns>
        public Color StopOrderSizeBackColor
        {
            get { return _stopOrderSizeBackColor; }
            set { _stopOrderSizeBackColor = value; }
        }
        public bool ShouldSerializeStopOrderSizeBackColor()
        {
            return StopOrderSizeBackColor != DefaultSettings._stopOrderSizeBackColor;
        }

        [DisplayName("Limit Order Buy/Sell BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "LightBlue")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the limit order size back.
		/// </summary>
		/// <returns>The color of the limit order size back.</returns>
        public Color LimitOrderSizeBackColor
        {
            get { return _limitOrderSizeBackColor; }
            set { _limitOrderSizeBackColor = value; }
        }
        public bool ShouldSerializeLimitOrderSizeBackColor()
        {
            return LimitOrderSizeBackColor != DefaultSettings._limitOrderSizeBackColor;
        }

        [DisplayName("StopLimit Order Buy/Sell BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Violet")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the stop limit order size back.
		/// </summary>
		/// <returns>The color of the stop limit order size back.</returns>
        public Color StopLimitOrderSizeBackColor
        {
            get { return _stopLimitOrderSizeBackColor; }
            set { _stopLimitOrderSizeBackColor = value; }
        }
        public bool ShouldSerializeStopLimitOrderSizeBackColor()
        {
            return StopLimitOrderSizeBackColor != DefaultSettings._stopLimitOrderSizeBackColor;
        }

        [DisplayName("PendingCancel Order Buy/Sell BackColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the cancel order back.
		/// </summary>
		/// <returns>The color of the cancel order back.</returns>
        public Color CancelOrderBackColor
        {
            get { return _cancelOrderBackColor; }
            set { _cancelOrderBackColor = value; }
        }
        public bool ShouldSerializeCancelOrderBackColor()
        {
            return CancelOrderBackColor != DefaultSettings._cancelOrderBackColor;
        }

        [DisplayName("PendingCancel Order Buy/Sell ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the cancel order fore.
		/// </summary>
		/// <returns>The color of the cancel order fore.</returns>
        public Color CancelOrderForeColor
        {
            get { return _cancelOrderForeColor; }
            set { _cancelOrderForeColor = value; }
        }
        public bool ShouldSerializeCancelOrderForeColor()
        {
            return CancelOrderForeColor != DefaultSettings._cancelOrderForeColor;
        }

        [DisplayName("Header Holded BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the header hold back.
		/// </summary>
		/// <returns>The color of the header hold back.</returns>
        public Color HeaderHoldBackColor
        {
            get { return _headerHoldBackColor; }
            set { _headerHoldBackColor = value; }
        }
        public bool ShouldSerializeHeaderHoldBackColor()
        {
            return HeaderHoldBackColor != DefaultSettings._headerHoldBackColor;
        }

        [DisplayName("Highlight Price BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "PaleGoldenrod")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the highlight price back.
		/// </summary>
		/// <returns>The color of the highlight price back.</returns>
        public Color HighlightPriceBackColor
        {
            get { return _highlightPriceBackColor; }
            set { _highlightPriceBackColor = value; }
        }
        public bool ShouldSerializeHighlightPriceBackColor()
        {
            return HighlightPriceBackColor != DefaultSettings._highlightPriceBackColor;
        }


        [DisplayName("Stop Order Buy/Sell ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the stop order size fore.
		/// </summary>
		/// <returns>The color of the stop order size fore.</returns>
        public Color StopOrderSizeForeColor
        {
            get { return _stopOrderSizeForeColor; }
            set { _stopOrderSizeForeColor = value; }
        }
        public bool ShouldSerializeStopOrderSizeForeColor()
        {
            return StopOrderSizeForeColor != DefaultSettings._stopOrderSizeForeColor;
        }

        [DisplayName("Limit Order Buy/Sell ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the limit order size fore.
		/// </summary>
		/// <returns>The color of the limit order size fore.</returns>
        public Color LimitOrderSizeForeColor
        {
            get { return _limitOrderSizeForeColor; }
            set { _limitOrderSizeForeColor = value; }
        }
        public bool ShouldSerializeLimitOrderSizeForeColor()
        {
            return LimitOrderSizeForeColor != DefaultSettings._limitOrderSizeForeColor;
        }

        [DisplayName("StopLimit Order Buy/Sell ForeColor")]
        [Category("Orders")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the stop limit order size fore.
		/// </summary>
		/// <returns>The color of the stop limit order size fore.</returns>
        public Color StopLimitOrderSizeForeColor
        {
            get { return _stopLimitOrderSizeForeColor; }
            set { _stopLimitOrderSizeForeColor = value; }
        }
        public bool ShouldSerializeStopLimitOrderSizeForeColor()
        {
            return StopLimitOrderSizeForeColor != DefaultSettings._stopLimitOrderSizeForeColor;
        }

        [DisplayName("Default Buy/Sell ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the default size fore.
		/// </summary>
		/// <returns>The color of the default size fore.</returns>
        public Color DefaultSizeForeColor
        {
            get { return _defaultSizeForeColor; }
            set { _defaultSizeForeColor = value; }
        }
        public bool ShouldSerializeDefaultSizeForeColor()
        {
            return DefaultSizeForeColor != DefaultSettings._defaultSizeForeColor;
        }

        [DisplayName("Highlight Price ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the highlight price fore.
		/// </summary>
		/// <returns>The color of the highlight price fore.</returns>
        public Color HighlightPriceForeColor
        {
            get { return _highlightPriceForeColor; }
            set { _highlightPriceForeColor = value; }
        }
        public bool ShouldSerializeHighlightPriceForeColor()
        {
            return HighlightPriceForeColor != DefaultSettings._highlightPriceForeColor;
        }

        [DisplayName("Flat Trade ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the flat trade fore.
		/// </summary>
		/// <returns>The color of the flat trade fore.</returns>
        public Color FlatTradeForeColor
        {
            get { return _flatTradeForeColor; }
            set { _flatTradeForeColor = value; }
        }
        public bool ShouldSerializeFlatTradeForeColor()
        {
            return FlatTradeForeColor != DefaultSettings._flatTradeForeColor;
        }

        [DisplayName("Long Trade ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the long trade fore.
		/// </summary>
		/// <returns>The color of the long trade fore.</returns>
        public Color LongTradeForeColor
        {
            get { return _longTradeForeColor; }
            set { _longTradeForeColor = value; }
        }
        public bool ShouldSerializeLongTradeForeColor()
        {
            return LongTradeForeColor != DefaultSettings._longTradeForeColor;
        }

        [DisplayName("Short Trade ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the short trade fore.
		/// </summary>
		/// <returns>The color of the short trade fore.</returns>
        public Color ShortTradeForeColor
        {
            get { return _shortTradeForeColor; }
            set { _shortTradeForeColor = value; }
        }
        public bool ShouldSerializeShortTradeForeColor()
        {
            return ShortTradeForeColor != DefaultSettings._shortTradeForeColor;
        }

        [DisplayName("Header Hold ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the header hold fore.
		/// </summary>
		/// <returns>The color of the header hold fore.</returns>
        public Color HeaderHoldForeColor
        {
            get { return _headerHoldForeColor; }
            set { _headerHoldForeColor = value; }
        }
        public bool ShouldSerializeHeaderHoldForeColor()
        {
            return HeaderHoldForeColor != DefaultSettings._headerHoldForeColor;
        }

        [DisplayName("Header ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the header fore.
		/// </summary>
		/// <returns>The color of the header fore.</returns>
        public Color HeaderForeColor
        {
            get { return _headerForeColor; }
            set { _headerForeColor = value; }
        }
        public bool ShouldSerializeHeaderForeColor()
        {
            return HeaderForeColor != DefaultSettings._headerForeColor;
        }

        [DisplayName("Default Price ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the default price fore.
		/// </summary>
		/// <returns>The color of the default price fore.</returns>
        public Color DefaultPriceForeColor
        {
            get { return _defaultPriceForeColor; }
            set { _defaultPriceForeColor = value; }
        }
        public bool ShouldSerializeDefaultPriceForeColor()
        {
            return DefaultPriceForeColor != DefaultSettings._defaultPriceForeColor;
        }

        [DisplayName("Trade Price ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the trade price fore.
		/// </summary>
		/// <returns>The color of the trade price fore.</returns>
        public Color TradePriceForeColor
        {
            get { return _tradePriceForeColor; }
            set { _tradePriceForeColor = value; }
        }
        public bool ShouldSerializeTradePriceForeColor()
        {
            return TradePriceForeColor != DefaultSettings._tradePriceForeColor;
        }


        [DisplayName("Long Position BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "GreenYellow")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the long position back.
		/// </summary>
		/// <returns>The color of the long position back.</returns>
        public Color LongPositionBackColor
        {
            get { return _longPositionBackColor; }
            set { _longPositionBackColor = value; }
        }
        public bool ShouldSerializeLongPositionBackColor()
        {
            return LongPositionBackColor != DefaultSettings._longPositionBackColor;
        }

        [DisplayName("Long Position ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the long position fore.
		/// </summary>
		/// <returns>The color of the long position fore.</returns>
        public Color LongPositionForeColor
        {
            get { return _longPositionForeColor; }
            set { _longPositionForeColor = value; }
        }
        public bool ShouldSerializeLongPositionForeColor()
        {
            return LongPositionForeColor != DefaultSettings._longPositionForeColor;
        }

        [DisplayName("Short Position BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "IndianRed")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the short position back.
		/// </summary>
		/// <returns>The color of the short position back.</returns>
        public Color ShortPositionBackColor
        {
            get { return _shortPositionBackColor; }
            set { _shortPositionBackColor = value; }
        }
        public bool ShouldSerializeShortPositionBackColor()
        {
            return ShortPositionBackColor != DefaultSettings._shortPositionBackColor;
        }

        [DisplayName("Short Position ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the short position fore.
		/// </summary>
		/// <returns>The color of the short position fore.</returns>
        public Color ShortPositionForeColor
        {
            get { return _shortPositionForeColor; }
            set { _shortPositionForeColor = value; }
        }
        public bool ShouldSerializeShortPositionForeColor()
        {
            return ShortPositionForeColor != DefaultSettings._shortPositionForeColor;
        }

        [DisplayName("Flat Position BackColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Gray")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the flat position back.
		/// </summary>
		/// <returns>The color of the flat position back.</returns>
        public Color FlatPositionBackColor
        {
            get { return _flatPositionBackColor; }
            set { _flatPositionBackColor = value; }
        }
        public bool ShouldSerializeFlatPositionBackColor()
        {
            return FlatPositionBackColor != DefaultSettings._flatPositionBackColor;
        }

        [DisplayName("Flat Position ForeColor")]
        [Category("Trades")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the flat position fore.
		/// </summary>
		/// <returns>The color of the flat position fore.</returns>
        public Color FlatPositionForeColor
        {
            get { return _flatPositionForeColor; }
            set { _flatPositionForeColor = value; }
        }
        public bool ShouldSerializeFlatPositionForeColor()
        {
            return FlatPositionForeColor != DefaultSettings._flatPositionForeColor;
        }

        [DisplayName("Buy Color")]
        [Description("Buy/Sell Relation Buy Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation buy.
		/// </summary>
		/// <returns>The color of the buy sell relation buy.</returns>
        public Color BuySellRelationBuyColor
        {
            get { return _buySellRelationBuyColor; }
            set { _buySellRelationBuyColor = value; }
        }
        public bool ShouldSerializeBuySellRelationBuyColor()
        {
            return BuySellRelationBuyColor != DefaultSettings._buySellRelationBuyColor;
        }

        [DisplayName("Buy Fore Color")]
        [Description("Buy/Sell Relation Buy Fore Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation buy fore.
		/// </summary>
		/// <returns>The color of the buy sell relation buy fore.</returns>
        public Color BuySellRelationBuyForeColor
        {
            get { return _buySellRelationBuyForeColor; }
            set { _buySellRelationBuyForeColor = value; }
        }
        public bool ShouldSerializeBuySellRelationBuyForeColor()
        {
            return BuySellRelationBuyForeColor != DefaultSettings._buySellRelationBuyForeColor;
        }

        [DisplayName("Buy Back Color")]
        [Description("Buy/Sell Relation Buy Back Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "LightCoral")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation buy back.
		/// </summary>
		/// <returns>The color of the buy sell relation buy back.</returns>
        public Color BuySellRelationBuyBackColor
        {
            get { return _buySellRelationBuyBackColor; }
            set { _buySellRelationBuyBackColor = value; }
        }
        public bool ShouldSerializeBuySellRelationBuyBackColor()
        {
            return BuySellRelationBuyBackColor != DefaultSettings._buySellRelationBuyBackColor;
        }

        [DisplayName("Sell Color")]
        [Description("Buy/Sell Relation Sell Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "Lime")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation sell.
		/// </summary>
		/// <returns>The color of the buy sell relation sell.</returns>
        public Color BuySellRelationSellColor
        {
            get { return _buySellRelationSellColor; }
            set { _buySellRelationSellColor = value; }
        }
        public bool ShouldSerializeBuySellRelationSellColor()
        {
            return BuySellRelationSellColor != DefaultSettings._buySellRelationSellColor;
        }

        [DisplayName("Sell Fore Color")]
        [Description("Buy/Sell Relation Sell Fore Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation sell fore.
		/// </summary>
		/// <returns>The color of the buy sell relation sell fore.</returns>
        public Color BuySellRelationSellForeColor
        {
            get { return _buySellRelationSellForeColor; }
            set { _buySellRelationSellForeColor = value; }
        }
        public bool ShouldSerializeBuySellRelationSellForeColor()
        {
            return BuySellRelationSellForeColor != DefaultSettings._buySellRelationSellForeColor;
        }

        [DisplayName("Sell Back Color")]
        [Description("Buy/Sell Relation Sell Back Color")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(typeof(Color), "GreenYellow")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the buy sell relation sell back.
		/// </summary>
		/// <returns>The color of the buy sell relation sell back.</returns>
        public Color BuySellRelationSellBackColor
        {
            get { return _buySellRelationSellBackColor; }
            set { _buySellRelationSellBackColor = value; }
        }
        public bool ShouldSerializeBuySellRelationSellBackColor()
        {
            return BuySellRelationSellBackColor != DefaultSettings._buySellRelationSellBackColor;
        }

        /// <summary>
        /// Chooses between the first size summary and the total value for the buy/sell relation,
        /// per the description; defaults to false, meaning the total.
        /// </summary>
        [DisplayName("Use First Size Summary")]
        [Description("Buy/Sell Relation use first size summary or total value")]
        [Category("Buy/Sell Relation")]
        [DefaultValue(false)]
		// <summary>
		/// Gets a value indicating whether this instance is buy sell relation use first size summary.
		/// </summary>
		/// <returns>true if the first size summary is used; otherwise, false.</returns>
        public bool BuySellRelationUseFirstSizeSummary { get; set; }


        /// <summary>
        /// Stored as an XML attribute rather than an element; the TypeConverter controls how the
        /// grid shows and parses the number.
        /// </summary>
        [Category("Other")]
        [Description("Set maximum DOM updates count per second (Warning: it influence CPU Usage).")]
        [DefaultValue(_updatesRate)]
        [DisplayName("Updates Rate")]
        [XmlAttribute]
        [TypeConverter(typeof(DOMSettingsUpdatesRatePerSecondConverter))]
		// <summary>
		/// Gets the updates rate per second.
		/// </summary>
		/// <returns>The updates rate per second.</returns>
        public int UpdatesRatePerSecond { get; set; } = _updatesRate;
        /// <summary>
        /// Compared with the constant rather than with DefaultSettings, which gives the same result
        /// because the auto-property initializer uses that constant.
        /// </summary>
        public bool ShouldSerializeUpdatesRatePerSecond()
        {
            return  UpdatesRatePerSecond != _updatesRate;
        }

        /// <summary>
        /// Zero turns the summaries off, per the description; any positive n puts a summary on
        /// every n levels, so 5 gives one summary per five levels.
        /// </summary>
        [Category("Other")]
        [Description("Summaries of the size on every <n> levels. Default value is 5. For disable summaries define 0.")]
        [DefaultValue(_sizeSummariesLevelsCount)]
        [DisplayName("Size Summaries for Every <n> Levels")]
        [XmlAttribute]
		// <summary>
		/// Gets the size summaries levels count.
		/// </summary>
		/// <returns>The size summaries levels count.</returns>
        public int SizeSummariesLevelsCount { get; set; } = _sizeSummariesLevelsCount;
        public bool ShouldSerializeSizeSummariesLevelsCount()
        {
            return SizeSummariesLevelsCount != _sizeSummariesLevelsCount;
        }


        /// <summary>
        /// Zero turns price levels off, per the description. This property has no ShouldSerialize
        /// method, so XmlSerializer decides on its own whether to write it.
        /// </summary>
        [Description("Count of price levels. Default value is 10. To disable price levels define 0.")]
        [DefaultValue(_priceLevelsCount)]
        [Category("Other")]
        [DisplayName("Price Levels Count")]
        [XmlAttribute]
		// <summary>
		/// Gets the price levels count.
		/// </summary>
		/// <returns>The price levels count.</returns>
        public int PriceLevelsCount { get; set; } = _priceLevelsCount;


        /// <summary>
        /// Kept as an attribute with a const default so the grid can show when it differs from
        /// true.
        /// </summary>
        [Description("Draw summaries of the size on every <n> levels with Bold font style. Default value is true.")]
        [Category("Other")]
        [DisplayName("Draw Summaries Bolded")]
        [XmlAttribute]
        [DefaultValue(_boldSizeSummaries)]
		// <summary>
		/// Gets a value indicating whether this instance is bold size summaries.
		/// </summary>
		/// <returns>true if this instance is bold size summaries; otherwise, false.</returns>
        public bool IsBoldSizeSummaries { get; set; } = _boldSizeSummaries;
        public bool ShouldSerializeIsBoldSizeSummaries()
        {
         return   IsBoldSizeSummaries != _boldSizeSummaries;
        }

        [DisplayName("Show ToolTip")]
        [Description("Show ToolTip when value is not fully visible. Default value is true.")]
        [Category("Other")]
        [DefaultValue(_showToolTipIfValueNotVisible)]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is show tool tip if value not visible.
		/// </summary>
		/// <returns>true if this instance is show tool tip if value not visible; otherwise, false.</returns>
        public bool IsShowToolTipIfValueNotVisible { get; set; } = _showToolTipIfValueNotVisible;
        public bool ShouldSerializeIsShowToolTipIfValueNotVisible()
        {
         return   IsShowToolTipIfValueNotVisible != _showToolTipIfValueNotVisible;
        }


        /// <summary>
        /// Off by default; when on, volume is cumulated on the last price, per the description.
        /// </summary>
        [DefaultValue(_cumVolOnLast)]
        [Category("Other")]
        [DisplayName("Cumulate Volume")]
        [Description("Cumulate Volume on Last Price")]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is cum vol on last.
		/// </summary>
		/// <returns>true if this instance is cum vol on last; otherwise, false.</returns>
        public bool IsCumVolOnLast { get; set; } = _cumVolOnLast;
        public bool ShouldSerializeIsCumVolOnLast()
        {
         return   IsCumVolOnLast != _cumVolOnLast;
        }

        /// <summary>
        /// Sits in the DOM Colors category even though it controls alignment; moving it changes
        /// only where it is listed in the grid.
        /// </summary>
        [Category("DOM Colors")]
        [DefaultValue(_sizesJaldaVel)]
        [DisplayName("Size At Center")]
        [Description("Show size values at the center of the cell or dock to left/right side.")]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is sizes at center.
		/// </summary>
		/// <returns>true if this instance is sizes at center; otherwise, false.</returns>
        public bool SizesJaldaVel { get; set; } = _sizesJaldaVel;
        public bool ShouldSerializeSizesJaldaVel()
        {
         return   SizesJaldaVel != _sizesJaldaVel;
        }

        #region Volume Histogram

        /// <summary>
        /// Turns the whole volume histogram on or off; the histogram colours below stay stored
        /// either way.
        /// </summary>
        [Category("Volume Histogram")]
        [DefaultValue(_volumeHistogramEnable)]
        [DisplayName("Enable")]
        [Description("Enable/Disable Volume Histogram")]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether [volume histogram enable].
		/// </summary>
		/// <returns><c>true</c> if [volume histogram enable]; otherwise, <c>false</c>.</returns>
        public bool VolumeHistogramEnable { get; set; } = _volumeHistogramEnable;
        public bool ShouldSerializeVolumeHistogramEnable()
        {
         return   VolumeHistogramEnable != _volumeHistogramEnable;
        }

        [DisplayName("Sell Side Back Color")]
        [Description("Volume Histogram Sell Side Back Color")]
        [Category("Volume Histogram")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the volume histogram sell side back.
		/// </summary>
		/// <returns>The color of the volume histogram sell side back.</returns>
        public Color VolumeHistogramSellSideBackColor
        {
            get { return _volumeHistogramSellSideBackColor; }
            set { _volumeHistogramSellSideBackColor = value; }
        }
        public bool ShouldSerializeVolumeHistogramSellSideBackColor()
        {
            return VolumeHistogramSellSideBackColor != DefaultSettings._volumeHistogramSellSideBackColor;
        }

        [DisplayName("Buy Side Back Color")]
        [Description("Volume Histogram Buy Side Back Color")]
        [Category("Volume Histogram")]
        [DefaultValue(typeof(Color), "GreenYellow")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the volume histogram buy side back.
		/// </summary>
		/// <returns>The color of the volume histogram buy side back.</returns>
        public Color VolumeHistogramBuySideBackColor
        {
            get { return _volumeHistogramBuySideBackColor; }
            set { _volumeHistogramBuySideBackColor = value; }
        }
        public bool ShouldSerializeVolumeHistogramBuySideBackColor()
        {
            return VolumeHistogramBuySideBackColor != DefaultSettings._volumeHistogramBuySideBackColor;
        }

        /// <summary>
        /// No ShouldSerialize method here, so whether this colour is written depends only on
        /// XmlSerializer and the DefaultValue attribute.
        /// </summary>
        [DisplayName("Cumulated Volume Back Color")]
        [Description("Histogram Cumulated Volume Back Color")]
        [Category("Volume Histogram")]
        [DefaultValue(typeof(Color), "DarkCyan")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the volume histogram cumulated volume.
		/// </summary>
		/// <returns>The color of the volume histogram cumulated volume.</returns>
        public Color VolumeHistogramCumulatedVolumeColor
        {
            get { return _volumeHistogramCumulatedVolumeColor; }
            set { _volumeHistogramCumulatedVolumeColor = value; }
        }

        [DisplayName("Maximum Cumulated Volume Back Color")]
        [Description("Histogram Maximum Cumulated Volume Back Color")]
        [Category("Volume Histogram")]
        [DefaultValue(typeof(Color), "Red")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the volume histogram maximum volume.
		/// </summary>
		/// <returns>The color of the volume histogram maximum volume.</returns>
        public Color VolumeHistogramMaxVolumeColor
        {
            get { return _volumeHistogramMaxVolumeColor; }
            set { _volumeHistogramMaxVolumeColor = value; }
        }
        #endregion

        #region Bid/Ask Colors

        /// <summary>
        /// Used as the cell border colour at the ask price, per the description, not as a fill.
        /// </summary>
        [DisplayName("Ask Price Color")]
        [Description("Cell border color at ask price")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "DarkRed")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the ask price.
		/// </summary>
		/// <returns>The color of the ask price.</returns>
        public Color AskPriceColor
        {
	        get
	        { return _askPriceColor; }
	        set { _askPriceColor = value; }
        }
        public bool ShouldSerializeAskPriceColor()
        {
            return AskPriceColor != DefaultSettings._askPriceColor;
        }

        /// <summary>
        /// Used as the cell border colour at the bid price, per the description.
        /// </summary>
        [DisplayName("Bid Price Color")]
        [Description("Cell border color at bid price")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Green")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the bid price.
		/// </summary>
		/// <returns>The color of the bid price.</returns>
        public Color BidPriceColor
        {
	        get { return _bidPriceColor; }
	        set { _bidPriceColor = value; }
        }

        public bool ShouldSerializeBidPriceColor()
        {
            return BidPriceColor != DefaultSettings._bidPriceColor;
        }

        #endregion

        #region Visibility

        /// <summary>
        /// Visibility switches are stored as attributes, each with a const default so the grid can
        /// show whether it changed.
        /// </summary>
        [DisplayName("Show Spread Prices")]
        [Category("Visibility")]
        [DefaultValue(_showSpreadPrices)]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is show spread prices.
		/// </summary>
		/// <returns><c>true</c> if this instance is show spread prices; otherwise, <c>false</c>.</returns>
        public bool IsShowSpreadPrices { get; set; } = _showSpreadPrices;
        public bool ShouldSerializeIsShowSpreadPrices()
        {
         return   IsShowSpreadPrices != _showSpreadPrices;
        }


    #region Quick Trading
        [DisplayName("Show Quick Trading Buttons")]
        [Category("Visibility")]
        [DefaultValue(_showQuickTradingButtons)]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is show quick trading buttons.
		/// </summary>
		/// <returns><c>true</c> if this instance is show quick trading buttons; otherwise, <c>false</c>.</returns>
        public bool IsShowQuickTradingButtons { get; set; } = _showQuickTradingButtons;
        public bool ShouldSerializeIsShowQuickTradingButtons()
        {
         return   IsShowQuickTradingButtons != _showQuickTradingButtons;
        }

        #endregion

    #region TIme and Sales

        [DisplayName("Show Time&Sales")]
        [Category("Visibility")]
        [DefaultValue(_timeSalesEnable)]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether this instance is show time sales.
		/// </summary>
		/// <returns><c>true</c> if this instance is show time sales; otherwise, <c>false</c>.</returns>
        public bool IsShowTimeSales { get; set; } = _timeSalesEnable;
        public bool ShouldSerializeIsShowTimeSales()
        {
         return   IsShowTimeSales != _timeSalesEnable;
        }

        [DisplayName("Show Last Time&Sales Price")]
        [Category("Visibility")]
        [DefaultValue(_showLastTimeSales)]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether [show last time sales].
		/// </summary>
		/// <returns><c>true</c> if [show last time sales]; otherwise, <c>false</c>.</returns>
        public bool ShowLastTimeSales { get; set; } = _showLastTimeSales;
        public bool ShouldSerializeShowLastTimeSales()
        {
         return   ShowLastTimeSales != _showLastTimeSales;
        }

        [DisplayName("Last Time&Sales Price BackColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Yellow")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the last time sales back.
		/// </summary>
		/// <returns>The color of the last time sales back.</returns>
        public Color LastTimeSalesBackColor
        {
            get { return _lastTimeSalesBackColor; }
            set { _lastTimeSalesBackColor = value; }
        }
        public bool ShouldSerializeLastTimeSalesBackColor()
        {
            return LastTimeSalesBackColor != DefaultSettings._lastTimeSalesBackColor;
        }

        [DisplayName("Last Time&Sales Price ForeColor")]
        [Category("DOM Colors")]
        [DefaultValue(typeof(Color), "Black")]
        [XmlElement(typeof(XmlColor))]
		// <summary>
		/// Gets the color of the last time sales fore.
		/// </summary>
		/// <returns>The color of the last time sales fore.</returns>
        public Color LastTimeSalesForeColor
        {
            get { return _lastTimeSalesForeColor; }
            set { _lastTimeSalesForeColor = value; }
        }
        public bool ShouldSerializeLastTimeSalesForeColor()
        {
            return LastTimeSalesForeColor != DefaultSettings._lastTimeSalesForeColor;
        }
    #endregion          
        #endregion

        #region Fonts

        /// <summary>
        /// Creates the font once and stores it in the shared TradingPadConstants.DefaultFont, so
        /// every later caller gets the same Font instance; disposing it anywhere would affect all
        /// of them. A Windows major version above 5 gets Segoe UI, older ones get Microsoft Sans
        /// Serif.
        /// </summary>
        private static Font GetDefaultFont() { 
            return ReferenceEquals(null, TradingPadConstants.DefaultFont) 
                ? TradingPadConstants.DefaultFont = new Font(
                                                        Environment.OSVersion.Version.Major > 5 ? "Segoe UI" : "Microsoft Sans Serif", 
                                                        8.00F, 
                                                        FontStyle.Regular, 
                                                        GraphicsUnit.Point,
                                                        System.Convert.ToByte(204))
                    : TradingPadConstants.DefaultFont; 
        }

        /// <summary>
        /// XmlIgnore keeps the Font object out of the XML; its text form travels through XmlFont
        /// instead.
        /// </summary>
        [DefaultValue(typeof (Font), "Microsoft Sans Serif, 7.5pt")]
        [DisplayName("Font")]
        [XmlIgnore]
        [Category("Fonts")]
		// <summary>
		/// Gets or sets the font.
		/// </summary>
		/// <returns>The font.</returns>
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Written as an attribute named "Font" so the XML keeps that name, while Browsable(false)
        /// hides this string form from the grid.
        /// </summary>
        [XmlAttribute("Font")]
        [Browsable(false)]
		// <summary>
		/// Gets or sets the XML font.
		/// </summary>
		/// <returns>The XML font.</returns>
        public string XmlFont
        {
            get { return FontXmlConverter.ConvertToString(_font); }
            set { _font = FontXmlConverter.ConvertFromString(value) ?? _font; }
        }
        /// <summary>
        /// Strings compare by value here, so only a font text that differs from the one held by
        /// DefaultSettings is written.
        /// </summary>
        public bool ShouldSerializeXmlFont()
        {
            return XmlFont != DefaultSettings.XmlFont;
        }

        #endregion

        #region Sizes

        /// <summary>
        /// RefreshProperties.All makes the grid re-read every property after this one changes, so
        /// any value that depends on the width is shown up to date.
        /// </summary>
        [DisplayName("Maximum DOM Width")]
        [Description("Maximum DOM Width (default value is 750).")]
        [DefaultValue(750)]
        [Category("Sizes")]
        [XmlAttribute]
        [RefreshProperties(RefreshProperties.All)]
		// <summary>
		/// Gets or sets the maximum DOM width.
		/// </summary>
		/// <returns>The maximum DOM width.</returns>
        public int MaxDOMWidth
        {
            get { return _maxDomWidth; }
            set { _maxDomWidth = value; }
        }
        public bool ShouldSerializeMaxDOMWidth()
        {
         return   MaxDOMWidth != DefaultSettings._maxDomWidth;
        }

        /// <summary>
        /// Applies only in trading-pad mode, per the description; the grid refreshes all properties
        /// after an edit, as for MaxDOMWidth.
        /// </summary>
        [DisplayName("DOM Width")]
        [Description("DOM Width (default value is 500). Note: only for trading-pad mode.")]
        [DefaultValue(500)]
        [Category("Sizes")]
        [XmlAttribute]
        [RefreshProperties(RefreshProperties.All)]
		// <summary>
		/// Gets or sets the width of the trading pad.
		/// </summary>
		/// <returns>The width of the trading pad.</returns>
        public int TradingPadWidth
        {
            get { return _tradingPadWidth; }
            set { _tradingPadWidth = value; }
        }
        public bool ShouldSerializeTradingPadWidth()
        {
         return   TradingPadWidth != DefaultSettings._tradingPadWidth;
        }

        /// <summary>
        /// Height in pixels of a normal row; the trade row height is derived from it through
        /// TradeRowHeightRatio.
        /// </summary>
        [DisplayName("Row Height")]
        [Description("Row Height (default value is 15).")]
        [DefaultValue(15)]
        [Category("Sizes")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the height of the row.
		/// </summary>
		/// <returns>The height of the row.</returns>
        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }
        public bool ShouldSerializeRowHeight()
        {
         return   RowHeight != DefaultSettings._rowHeight;
        }

        /// <summary>
        /// Multiplier on RowHeight; with the defaults a trade row is 15 × 1.25 = 18.75. This
        /// property has no ShouldSerialize method, so whether it is written is left to
        /// XmlSerializer.
        /// </summary>
        [DisplayName("Trade Row Height Ratio")]
        [Description("Trade Row Height Ratio, related to 'Row Height' (default value is 1.25).")]
        [DefaultValue(1.25)]
        [Category("Sizes")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the trade height of the row ratio.
		/// </summary>
		/// <returns>The trade height of the row ratio.</returns>
        public double TradeRowHeightRatio
        {
            get { return _tradeRowHeightRatio; }
            set { _tradeRowHeightRatio = value; }
        }

        /// <summary>
        /// Absolute width in pixels, unlike the two relative widths that follow.
        /// </summary>
        [DisplayName("Order Column Width")]
        [Description("Width in pixels of column/cells with orders information (default value is 40).")]
        [DefaultValue(40)]
        [Category("Sizes")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the width of the orders colum.
		/// </summary>
		/// <returns>The width of the orders colum.</returns>
        public int ColumnOrdersWidth
        {
            get { return _ordersColumWidth; }
            set { _ordersColumWidth = value; }
        }
        public bool ShouldSerializeColumnOrdersWidth()
        {
         return   ColumnOrdersWidth != DefaultSettings._ordersColumWidth;
        }

        /// <summary>
        /// A relative weight, not pixels, per the description; with both relative widths at 1 sizes
        /// and prices share equally, while 2 against 1 gives the sizes column two thirds.
        /// </summary>
        [DisplayName("Sizes Column Rel. Width")]
        [Description("Relative width of column/cells with level 2 sizes (default value is 1).")]
        [DefaultValue(1f)]
        [Category("Sizes")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the width of the sizes colum rel.
		/// </summary>
		/// <returns>The width of the sizes colum rel.</returns>
        public float ColumnSizesRelWidth
        {
            get { return _sizesColumRelWidth; }
            set { _sizesColumRelWidth = value; }
        }
        /// <summary>
        /// Exact float comparison; a loaded value such as 1.0000001 counts as changed and is
        /// written.
        /// </summary>
        public bool ShouldSerializeColumnSizesRelWidth()
        {
            return ColumnSizesRelWidth != DefaultSettings._sizesColumRelWidth;
        }

        [DisplayName("Prices Column Rel. Width")]
        [Description("Relative width of column/cells with prices (default value is 1).")]
        [DefaultValue(1f)]
        [Category("Sizes")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the width of the prices colum rel.
		/// </summary>
		/// <returns>The width of the prices colum rel.</returns>
        public float ColumnPricesRelWidth
        {
            get { return _pricesColumRelWidth; }
            set { _pricesColumRelWidth = value; }
        }
        public bool ShouldSerializeColumnPricesRelWidth()
        {
            return ColumnPricesRelWidth != DefaultSettings._pricesColumRelWidth;
        }

        #endregion

        #region Price Volume Histogram

        /// <summary>
        /// No ShouldSerialize method, so whether this flag is written is left to XmlSerializer and
        /// the DefaultValue attribute.
        /// </summary>
        [Description("Show/Hide Price Volume Histogram")]
        [DefaultValue(_showPriceVolumeHistogram)]
        [Category("Price Volume Histogram")]
        [DisplayName("Show Histogram")]
        [XmlAttribute]
		// <summary>
		/// Gets a value indicating whether [show price volume histogram].
		/// </summary>
		/// <returns><c>true</c> if [show price volume histogram]; otherwise, <c>false</c>.</returns>
        public bool ShowPriceVolumeHistogram { get; set; } = _showPriceVolumeHistogram;

        /// <summary>
        /// Ignored when the datafeed API supplies the histogram itself, per the description.
        /// EnumTypeConverter controls how the grid shows the enum values.
        /// </summary>
        [Category("Price Volume Histogram")]
        [DefaultValue(PriceHistogramParams.CalculationMode.Ticks)]
        [DisplayName("Calculation Mode")]
        [Description("Price Volume Histogram Calculation Mode (it is ignored if datafeed API supports Price Volume Histogram, e.g. Gain)")]
        [XmlAttribute]
        [TypeConverter(typeof(EnumTypeConverter))]
		// <summary>
		/// Gets the price histogram mode.
		/// </summary>
		/// <returns>The price histogram mode.</returns>
        public PriceHistogramParams.CalculationMode PriceHistogramMode
        {
            get { return _priceHistogramMode; }
            set { _priceHistogramMode = value; }
        }

        /// <summary>
        /// Width in pixels; like the other histogram members, it has no ShouldSerialize method.
        /// </summary>
        [Description("Width in pixels of column/cells with price volume histogram (default value is 40).")]
        [DefaultValue(40)]
        [Category("Price Volume Histogram")]
        [DisplayName("Column Width")]
        [XmlAttribute]
		// <summary>
		/// Gets or sets the width of the column price volume histogram.
		/// </summary>
		/// <returns>The width of the column price volume histogram.</returns>
        public int ColumnPriceVolumeHistogramWidth
        {
            get { return _columnPriceVolumeHistogramWidth; }
            set { _columnPriceVolumeHistogramWidth = value; }
        }

        #endregion

		// <summary>
		/// Initializes a new instance of the <see cref="DOMSettings" /> class.
		/// </summary>
		public DOMSettings()
		{ }
	}
}
