/*
 * Holds one chart template's look and behaviour settings in a form XmlSerializer can write and
 * read back. Each font and most colors live in a private field with two views: a typed property
 * marked XmlIgnore for code, and a string property marked XmlAttribute that converts through
 * XmlHelper, so the XML holds strings while callers work with Font and Color. Nested settings
 * objects are written as child elements, and DefaultValue and ShouldSerialize members decide which
 * attributes are left out. Clone and GetChartBackColor are the only members with logic beyond
 * storage.
 */
namespace ValbeZa.ChartManager;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.ChartManager.Options.States;
using ValbeZa.ChartManager.Settings;

public sealed class ChartTemplateItem : TemplateItem
{
    /// <summary>
    /// One static instance shared by every item, since chartFont starts as this same Font object
    /// until it is replaced.
    /// </summary>
    private static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8f);

    public ChartTemplateItem()
    {
    }

    /// <summary>
    /// Starts null, unlike chartFont, so until a font is set XmlDateFont passes null to
    /// XmlHelper.FontXmlString.
    /// </summary>
    private Font dateFont = null;

    [XmlIgnore]
    public Font DateFont { get => dateFont; set => dateFont = value; }

    private Color dateFontColor = Color.Black;

    /// <summary>
    /// When the serializer reads the "DateFont" attribute it calls this setter, which replaces
    /// dateFont with the parsed font. DateFont, which is ignored by the serializer, then returns
    /// that same font.
    /// </summary>
    [XmlAttribute("DateFont")]
    public string XmlDateFont { get => XmlHelper.FontXmlString(this.dateFont); set => this.dateFont = XmlHelper.XmlStringToFont(value); }

    [XmlIgnore]
    public Color DateFontColor { get => this.dateFontColor; set => this.dateFontColor = value; }

    [XmlAttribute("DateFontColor")]
    public string XmlDateFontColor { get => XmlHelper.ColorXmlString(this.dateFontColor); set => this.dateFontColor = XmlHelper.XmlStringToColor(value); }

    private Font priceFont = null;

    [XmlIgnore]
    public Font PriceFont { get => this.priceFont; set => this.priceFont = value; }

    [XmlAttribute("PriceFont")]
    public string XmlPriceFont { get => XmlHelper.FontXmlString(this.priceFont); set => this.priceFont = XmlHelper.XmlStringToFont(value); }

    private Color priceFontColor = Color.Black;

    [XmlIgnore]
    public Color PriceFontColor { get => this.priceFontColor; set => this.priceFontColor = value; }

    [XmlAttribute("PriceFontColor")]
    public string XmlPriceFontColor { get => XmlHelper.ColorXmlString(this.priceFontColor); set => this.priceFontColor = XmlHelper.XmlStringToColor(value); }

    private Font chartFont = DefaultFont;

    [XmlIgnore]
    public Font ChartFont { get => this.chartFont; set => this.chartFont = value; }

    [XmlAttribute("ChartFont")]
    public string XmlChartFont { get => XmlHelper.FontXmlString(this.chartFont); set => this.chartFont = XmlHelper.XmlStringToFont(value); }

    private Color chartFontColor = Color.Black;

    [XmlIgnore]
    public Color ChartFontColor { get => this.chartFontColor; set => this.chartFontColor = value; }

    [XmlAttribute("ChartFontColor")]
    public string XmlChartFontColor { get => XmlHelper.ColorXmlString(this.chartFontColor); set => this.chartFontColor = XmlHelper.XmlStringToColor(value); }

    /// <summary>
    /// The three background defaults come from constants on Plugins.Chart. They are turned into
    /// Color values once, when the item is constructed.
    /// </summary>
    private Color backColor = Color.FromKnownColor(ValbeZa.Plugins.Chart.DefaultBackColor);

    [XmlIgnore]
    public Color BackColor { get => this.backColor; set => this.backColor = value; }

    [XmlAttribute("BackColor")]
    public string XmlBackColor { get => XmlHelper.ColorXmlString(this.backColor); set => this.backColor = XmlHelper.XmlStringToColor(value); }

    private Color gradientTopBackColor = Color.FromKnownColor(Plugins.Chart.DefaultGradientTopBackColor);

    [XmlIgnore]
    public Color GradientTopBackColor { get => this.gradientTopBackColor; set => this.gradientTopBackColor = value; }

    [XmlAttribute("GradientTopBackColor")]
    public string XmlGradientTopBackColor { get => XmlHelper.ColorXmlString(this.gradientTopBackColor); set => this.gradientTopBackColor = XmlHelper.XmlStringToColor(value); }

    private Color gradientBottomBackColor = Color.FromKnownColor(Plugins.Chart.DefaultGradientBottomBackColor);

    [XmlIgnore]
    public Color GradientBottomBackColor { get => this.gradientBottomBackColor; set => this.gradientBottomBackColor = value; }

    [XmlAttribute("GradientBottomBackColor")]
    public string XmlGradientBottomBackColor { get => XmlHelper.ColorXmlString(this.gradientBottomBackColor); set => this.gradientBottomBackColor = XmlHelper.XmlStringToColor(value); }

    /// <summary>
    /// Defaults to true, so a new item's GetChartBackColor uses the gradient top color rather than
    /// backColor.
    /// </summary>
    [XmlAttribute]
    public bool IsGradientBackground { get; set; } = true;

    private Color gridXColor = Color.LightGray;

    [XmlIgnore]
    public Color GridXColor { get => this.gridXColor; set => this.gridXColor = value; }

    [XmlAttribute("GridXColor")]
    public string XmlGridXColor { get => XmlHelper.ColorXmlString(this.gridXColor); set => this.gridXColor = XmlHelper.XmlStringToColor(value); }

    private Color gridYColor = Color.LightGray;

    [XmlIgnore]
    public Color GridYColor { get => this.gridYColor; set => this.gridYColor = value; }

    [XmlAttribute("GridYColor")]
    public string XmlGridYColor { get => XmlHelper.ColorXmlString(this.gridYColor); set => this.gridYColor = XmlHelper.XmlStringToColor(value); }

    /// <summary>
    /// FromArgb(int, Color) keeps red's RGB and sets alpha to 127, so day breaks draw roughly half
    /// transparent.
    /// </summary>
    private Color dayBreakColor = Color.FromArgb(127, Color.Red);

    [XmlIgnore]
    public Color DayBreakColor { get => this.dayBreakColor; set => this.dayBreakColor = value; }

    /// <summary>
    /// An auto-property with no backing field, yet it is still saved through XmlTimeAxisBackColor
    /// below.
    /// </summary>
    [XmlIgnore]
    public Color TimeAxisBackColor { get; set; } = Color.WhiteSmoke;

    [XmlIgnore]
    public Color TimeAxisFontColor { get; set; } = Color.Black;

    [XmlAttribute("TimeAxisFontColor")]
    public string XmlTimeAxisFontColor { get => XmlHelper.ColorXmlString(this.TimeAxisFontColor); set => this.TimeAxisFontColor = XmlHelper.XmlStringToColor(value); }

    [XmlAttribute("TimeAxisBackColor")]
    public string XmlTimeAxisBackColor { get => XmlHelper.ColorXmlString(this.TimeAxisBackColor); set => this.TimeAxisBackColor = XmlHelper.XmlStringToColor(value); }

    [XmlAttribute("DayBreakColor")]
    public string XmlDayBreakColor { get => XmlHelper.ColorXmlString(this.dayBreakColor); set => this.dayBreakColor = XmlHelper.XmlStringToColor(value); }


    private Color priceAxisFontColor = Color.Black;

    [XmlIgnore]
    public Color PriceAxisFontColor { get => this.priceAxisFontColor; set => this.priceAxisFontColor = value; }

    [XmlAttribute("PriceAxisFontColor")]
    public string XmlPriceAxisFontColor { get => XmlHelper.ColorXmlString(this.priceAxisFontColor); set => this.priceAxisFontColor = XmlHelper.XmlStringToColor(value); }

    [XmlIgnore]
    public Color PriceAxisBackColor { get; set; } = Color.White;

    [XmlAttribute("PriceAxisBackColor")]
    public string XmlPriceAxisBackColor { get => XmlHelper.ColorXmlString(this.PriceAxisBackColor); set => this.PriceAxisBackColor = XmlHelper.XmlStringToColor(value); }

    [XmlAttribute]
    public bool CandlesOnTop { get; set; } = false;

    [XmlAttribute]
    public bool ShowXGrid { get; set; } = false;

    [XmlAttribute]
    public bool ShowYGrid { get; set; } = false;

    [XmlAttribute]
    public bool ShowDayBreak { get; set; } = true;

    /// <summary>
    /// No initializer, so a new item holds the enum's zero value until XML or code sets it.
    /// </summary>
    [XmlAttribute]
    public PriceScaleMode PriceScaleMode { get; set; }

    [XmlAttribute]
    public int ZoomFactor { get; set; }

    [XmlAttribute]
    public string BarType { get; set; } = "Bars";

    /// <summary>
    /// BarTypeA and BarTypeB have no initializer and start at 0.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(0)]
    public double BarTypeA { get; set; }

    [XmlAttribute]
    [DefaultValue(0)]
    public double BarTypeB { get; set; }

    /// <summary>
    /// The DefaultValue matches the initializer. XmlSerializer omits the attribute while it is
    /// true, and an absent attribute on reading leaves it at the initializer's true.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(true)]
    public bool BarTypeCalculateOnATR20 { get; set; } = true;

    private CursorType cursorType = CursorType.UsercontrollableCrosshair;

    [XmlAttribute]
    public CursorType CursorType { get => this.cursorType; set => this.cursorType = value; }

    /// <summary>
    /// With no Xml attribute, XmlSerializer writes this public list as an element. While it is
    /// null, nothing is written for it.
    /// </summary>
    public List<TAState> Indicators { get; set; } = null;

    [XmlElement]
    public CandleTemplates SecondarySerieTemplates { get; set; }

    /// <summary>
    /// Hidden is both the initializer and the DefaultValue, so a Hidden value is not written to
    /// XML.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(ChartTradeMarkersViewMode.Hidden)]
    public ChartTradeMarkersViewMode TradeMarkersViewMode { get; set; } = ChartTradeMarkersViewMode.Hidden;

    /// <summary>
    /// Still read from existing XML, but ShouldSerializeShowTradeMarkers keeps it from ever being
    /// written. When the attribute is absent it keeps the initializer's true.
    /// </summary>
    [Obsolete("Use TradeMarkersViewMode instead")]
    [XmlAttribute]
    [DefaultValue(false)]
    public bool ShowTradeMarkers { get; set; } = true;

    /// <summary>
    /// XmlSerializer calls a ShouldSerialize method named after the property before writing it.
    /// Returning false here suppresses the attribute in every case.
    /// </summary>
    public bool ShouldSerializeShowTradeMarkers()
    {
        return false;
    }

    [Obsolete("Use TradeMarkersViewMode instead")]
    [XmlAttribute]
    [DefaultValue(false)]
    public bool ShowTradeLines { get; set; } = true;

    /// <summary>
    /// Same pattern as ShouldSerializeShowTradeMarkers: ShowTradeLines is only ever read from XML,
    /// never written.
    /// </summary>
    public bool ShouldSerializeShowTradeLines()
    {
        return false;
    }

    [XmlAttribute]
    public bool ShowStopLines { get; set; } = true;

    [XmlAttribute]
    public bool ShowTraderBars { get; set; } = true;

    /// <summary>
    /// A flags combination of four line kinds. Because it equals the DefaultValue, the attribute is
    /// left out while all four flags are set.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(ChartTraderBarTypeViewModes.StopLine | ChartTraderBarTypeViewModes.EntryLine | ChartTraderBarTypeViewModes.TargetLine | ChartTraderBarTypeViewModes.OrderEntryLine)]
    public ChartTraderBarTypeViewModes ShowTraderBarTypes { get; set; } = ChartTraderBarTypeViewModes.StopLine | ChartTraderBarTypeViewModes.EntryLine | ChartTraderBarTypeViewModes.TargetLine | ChartTraderBarTypeViewModes.OrderEntryLine;

    /// <summary>
    /// A public field, not a property. XmlSerializer still writes it as the "ExecutionSettings"
    /// element, and Clone copies the reference.
    /// </summary>
    [XmlElement("ExecutionSettings")]
    public TextRenderSettings ExecutionSettings;

    [XmlAttribute]
    public bool ShowQuickTrader { get; set; } = true;

    /// <summary>
    /// What the template is of (the quick trader's settings place its editor anew for a plain chart's).
    /// </summary>
    [XmlAttribute]
    public ChartType ChartType { get; set; }

    [XmlAttribute]
    public bool ShowSpreadLines { get; set; } = true;

    [XmlAttribute]
    public bool ShowSpreadMarkers { get; set; } = true;

    [XmlAttribute]
    public bool ShowPriceMarker { get; set; } = true;

    [XmlAttribute]
    public bool ShowPriceLine { get; set; } = true;

    [XmlAttribute]
    public bool ShowPriceAlertLines { get; set; } = true;

    /// <summary>
    /// The three price line colors are looked up by name from constants on Plugins.Chart when the
    /// item is constructed.
    /// </summary>
    private Color priceLineColor = Color.FromName(Plugins.Chart.DefaultPriceLineColorName);

    [XmlIgnore]
    public Color PriceLineColor { get => this.priceLineColor; set => this.priceLineColor = value; }

    [XmlAttribute("PriceLineColor")]
    public string XmlPriceLineColor { get => XmlHelper.ColorXmlString(this.priceLineColor); set => this.priceLineColor = XmlHelper.XmlStringToColor(value); }

    private Color askPriceLineColor = Color.FromName(Plugins.Chart.DefaultAskPriceLineColorName);

    [XmlIgnore]
    public Color AskPriceLineColor { get => this.askPriceLineColor; set => this.askPriceLineColor = value; }

    [XmlAttribute("AskPriceLineColor")]
    public string XmlAskPriceLineColor { get => XmlHelper.ColorXmlString(this.askPriceLineColor); set => this.askPriceLineColor = XmlHelper.XmlStringToColor(value); }

    private Color bidPriceLineColor = Color.FromName(Plugins.Chart.DefaultBidPriceLineColorName);

    [XmlIgnore]
    public Color BidPriceLineColor { get => this.bidPriceLineColor; set => this.bidPriceLineColor = value; }

    [XmlAttribute("BidPriceLineColor")]
    public string XmlBidPriceLineColor { get => XmlHelper.ColorXmlString(this.bidPriceLineColor); set => this.bidPriceLineColor = XmlHelper.XmlStringToColor(value); }

    /// <summary>
    /// Starts as an empty list rather than null, so callers can add to it without a null check.
    /// </summary>
    public List<double> Panels { get; set; } = new List<double>();

    [XmlAttribute]
    public bool GlobalDrawings { get; set; } = true;

    [XmlAttribute]
    public bool ShowDrawings { get; set; } = true;

    /// <summary>
    /// Each nested settings object below starts null and is written as a child element only when
    /// set.
    /// </summary>
    [XmlElement]
    public ChartBarTimerSettings BarTimerSettings { get; set; }

    /// <summary>
    /// Carries no Xml attribute, but as a public read/write property XmlSerializer still writes it
    /// as an element.
    /// </summary>
    public CandleTemplates CandleTemplates { get; set; }

    [XmlElement]
    public PriceScaleParams PriceScaleParams { get; set; }

    [XmlElement]
    public ChartActionBarSettings ActionBarSettings { get; set; }

    [XmlElement]
    public QuickTraderSettings QuickTraderSettings { get; set; }

    [XmlElement]
    public OptionChainSettings OptionChainSettings { get; set; }

    [XmlElement]
    public TraderBarSettings TraderBarSettings { get; set; }

    [XmlElement]
    public ChartTradingPadsTemplateItem TradingPadState { get; set; }

    [XmlElement]
    public CrossHairSettings CrossHairSettings { get; set; }

    /// <summary>
    /// The Chart Template does not keep Clone some classes
    /// </summary>
    public override object Clone()
    {
        // Everything copied here comes from TemplateItem.Clone. The cast below only runs when that
        // result is a ChartTemplateItem.
        var clone = base.Clone();
        if (clone is ChartTemplateItem clonedChartItem)
        {
            // The clone receives the very same ActionBarSettings, QuickTraderSettings and
            // ExecutionSettings objects as this item. Changing one of them through the clone also
            // changes it for the original.
            clonedChartItem.ActionBarSettings = this.ActionBarSettings;
            clonedChartItem.QuickTraderSettings = this.QuickTraderSettings;
            clonedChartItem.ExecutionSettings = this.ExecutionSettings;
            // Only the trading pad state gets its own copy. The null-conditional call leaves the
            // clone's value null when this item has none.
            clonedChartItem.TradingPadState = (ChartTradingPadsTemplateItem)this.TradingPadState?.Clone();
        }

        return clone;
    }

    /// <summary>
    /// Return actual back color from a gradient with or without background
    /// </summary>
    public Color GetChartBackColor()
    {
        Color result;
        if (this.IsGradientBackground)
        {
            // Keeps only the gradient top color's RGB and forces alpha to 100, so a top of
            // (240,240,255) gives ARGB (100,240,240,255). Neither backColor nor the gradient
            // bottom color affects the result.
            result = Color.FromArgb(100, gradientTopBackColor.R, gradientTopBackColor.G, gradientTopBackColor.B);
        }
        else
        {
            // With gradients off, backColor is returned as stored, including its own alpha.
            result = this.backColor;
        }

        return result;
    }
}
