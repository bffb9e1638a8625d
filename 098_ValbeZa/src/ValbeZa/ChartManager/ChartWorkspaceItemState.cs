/*
 * Describes one chart's workspace item for XmlSerializer: the symbol, history datafeed, time frame
 * and history range, template, drawings, alerts, layout flags and caption. Four members marked
 * Obsolete keep their older XML names so those names still map to properties.
 */
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TradingPadIdentifiers;

#nullable disable
namespace ValbeZa.ChartManager
{
  public class ChartWorkspaceItemState : WorkspaceItemState
  {
    private bool _hasStrategyAttribute;
    private bool _indicatorsUpdateOnBarUpdate;
    private TimeFrame _timeFrame;
    private Guid _historyDatafeedId;
    private string _symbol;
    private List<SecondarySerieTemplates> _secondarySeries;
    private int _barsCount;
    private DateTime _startDateTime;
    private DateTime _endDateTime;
    private int _daysBack;
    private ChartTemplateItem _chartTemplateData;
    private bool _isMarketOnly;
    private bool _isMaximized;
    private ChartDrawingsWorkspaceItem _chartDrawingsWorkspaceItem;
    private NewChartDrawingsWorkspaceItem _newChartDrawingsWorkspaceItem;
    private IndicatorAlertsWorkspaceItem _indicatorAlertsWorkspaceItem;
    private bool _isActionBarPinned;
    private List<int> _priceAlertsOnChart;
    private List<string> _drawingCreatedOnChart;
    private ProfitLossOption? _profitLossOption;
    private string _caption;
    private DatafeedHistoryPeriodicity _periodicity;
    private int _barSize;
    private ChartActionBarSettings _actionBarSettings;

    /// <summary>
    /// Reports the fixed TradingPadIdentifiers2.DefaultTradingPadId as the plugin id, independent
    /// of any state held by the instance.
    /// </summary>
    public override Guid PluginId
    {
      get
      {
        return TradingPadIdentifiers2.DefaultTradingPadId;
      }
    }

    /// <summary>
    /// Members mapped with XmlAttribute are written as attributes on the item's own element, and
    /// members mapped with XmlElement are written as child elements.
    /// </summary>
    [XmlAttribute]
    public Guid HistoryDatafeedId
    {
      get
      {
        return this._historyDatafeedId;
      }
      set
      {
      }
    }

    [XmlAttribute]
    public string Symbol
    {
      get
      {
        return (string) null;
      }
      set
      {
      }
    }

    /// <summary>
    /// XmlArray writes the series inside one SecondarySeries wrapper element. By contrast, the
    /// XmlElement mapping on PriceAlertsOnChart and DrawingCreatedOnChart writes each list item as
    /// a repeated sibling element with no wrapper.
    /// </summary>
    [XmlArray]
    public List<SecondarySerieTemplates> SecondarySeries
    {
      get
      {
        return (List<SecondarySerieTemplates>) null;
      }
      set
      {
      }
    }

    [XmlElement]
    public TimeFrame TimeFrame
    {
      get
      {
        return (TimeFrame) null;
      }
      set
      {
      }
    }

    /// <summary>
    /// DefaultValue makes XmlSerializer omit this attribute when its value is 0. The same applies
    /// to DaysBack and ObsoleteBarSize at 0, MarketOnly at true, and the flags defaulted to false.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(0)]
    public int BarsCount
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    [XmlAttribute]
    public DateTime StartDateTime
    {
      get
      {
        return this._startDateTime;
      }
      set
      {
      }
    }

    [XmlAttribute]
    public DateTime EndDateTime
    {
      get
      {
        return this._endDateTime;
      }
      set
      {
      }
    }

    [XmlAttribute]
    [DefaultValue(0)]
    public int DaysBack
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    [XmlElement]
    public ChartTemplateItem ChartTemplateData
    {
      get
      {
        return (ChartTemplateItem) null;
      }
      set
      {
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool HasStrategyAttribute
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlAttribute]
    public bool EnableBarUpdate
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlAttribute]
    [DefaultValue(true)]
    public bool MarketOnly
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool IsMaximized
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlElement]
    public ChartDrawingsWorkspaceItem ChartDrawingsWorkspaceItem
    {
      get
      {
        return (ChartDrawingsWorkspaceItem) null;
      }
      set
      {
      }
    }

    [XmlElement]
    public NewChartDrawingsWorkspaceItem NewChartDrawingsWorkspaceItem
    {
      get
      {
        return (NewChartDrawingsWorkspaceItem) null;
      }
      set
      {
      }
    }

    [XmlElement]
    public IndicatorAlertsWorkspaceItem IndicatorAlerts
    {
      get
      {
        return (IndicatorAlertsWorkspaceItem) null;
      }
      set
      {
      }
    }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool IsActionBarPinned
    {
      get
      {
        return true;
      }
      set
      {
      }
    }

    [XmlElement]
    public List<int> PriceAlertsOnChart
    {
      get
      {
        return (List<int>) null;
      }
      set
      {
      }
    }

    [XmlElement]
    public List<string> DrawingCreatedOnChart
    {
      get
      {
        return (List<string>) null;
      }
      set
      {
      }
    }

    [XmlElement]
    public ProfitLossOption? ProfitLossViewOption
    {
      get
      {
        return new ProfitLossOption?();
      }
      set
      {
      }
    }

    [XmlElement]
    public string Caption
    {
      get
      {
        return (string) null;
      }
      set
      {
      }
    }

    /// <summary>
    /// The Periodicity attribute name is kept while the C# member carries the Obsolete prefix, and
    /// DefaultValue omits the attribute when it is Day. Obsolete turns compiler use into a warning
    /// that points to the workspace-level property.
    /// </summary>
    [XmlAttribute("Periodicity")]
    [DefaultValue(DatafeedHistoryPeriodicity.Day)]
    [Obsolete("use property from workspace")]
    public DatafeedHistoryPeriodicity ObsoletePeriodicity
    {
      get
      {
        return this._periodicity;
      }
      set
      {
      }
    }

    /// <summary>
    /// Read and written under the XML attribute name BarSize and omitted when the value is 0.
    /// </summary>
    [Obsolete("use property from workspace")]
    [DefaultValue(0)]
    [XmlAttribute("BarSize")]
    public int ObsoleteBarSize
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    /// <summary>
    /// Read and written as the ActionBarSettings element and omitted when null.
    /// </summary>
    [XmlElement("ActionBarSettings")]
    [Obsolete("use property from workspace")]
    [DefaultValue(null)]
    public ChartActionBarSettings ObsoleteActionBarSettings
    {
      get
      {
        return (ChartActionBarSettings) null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Read and written as the TradingPadState element and omitted when null.
    /// </summary>
    [Obsolete("use property from workspace")]
    [DefaultValue(null)]
    [XmlElement("TradingPadState")]
    public ChartTradingPadsTemplateItem ObsoleteTradingPadState
    {
      get
      {
        return (ChartTradingPadsTemplateItem) null;
      }
      set
      {
      }
    }

    public ChartWorkspaceItemState()
    {
    }
  }
}
