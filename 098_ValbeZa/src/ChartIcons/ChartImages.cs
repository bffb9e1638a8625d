/*
 * Holds the chart's shared images and fonts as static read-only fields, which the static
 * constructor fills once from the chart manager's resource class and, for the settings icon only,
 * from the common image resources. The fields cover data-feed and account icons, window and
 * auto-hide glyphs, drawing-tool icons, chart-style icons and two fonts. The two lookup methods
 * return null for every argument, so the fields are the only source of images here. Each field is
 * assigned once, so every caller reading a given field receives the same object.
 */
using System.Drawing;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.Properties;
using ValbeZa.CommonResources;
using ValbeZa.Plugins;
namespace ChartIcons
{
  /// <summary>
  /// The class has an explicit static constructor, so every field is loaded on first access to any
  /// member. If one resource getter throws, the type initializer fails, and the class stays
  /// unusable for the rest of the process.
  /// </summary>
  internal static class ChartImages
  {
    /// <summary>
    /// Only the first nine fields are typed Image and the rest are Bitmap, so callers can use
    /// Bitmap members on those without a cast.
    /// </summary>
    internal static readonly Image PublicWatermarkImage;
    internal static readonly Image ValbeZaLogo;
    internal static readonly Image ValbeZaPlusPlusLogo;
    internal static readonly Image DelayedDataIcon;
    internal static readonly Image RealtimeDataIcon;
    internal static readonly Image PolledDataIcon;
    internal static readonly Image SimAccountIcon;
    internal static readonly Image DemoAccountIcon;
    internal static readonly Image RealAccountIcon;
    internal static readonly Bitmap MinimizeIcon;
    internal static readonly Bitmap MaximizeIcon;
    internal static readonly Bitmap AutoHideOffIcon;
    internal static readonly Bitmap SettingsIcon;
    /// <summary>
    /// Drawing-tool icons, from text down to arrow-right, are reached through these fields and not
    /// through GetDrawingIcon, which yields null.
    /// </summary>
    internal static readonly Bitmap TextDrawingIcon;
    internal static readonly Bitmap LineDrawingIcon;
    internal static readonly Bitmap WaveDrawingIcon;
    internal static readonly Bitmap RulerDrawingIcon;
    internal static readonly Bitmap EllipseIcon;
    internal static readonly Bitmap SpeedLinesIcon;
    internal static readonly Bitmap FanDrawingIcon;
    internal static readonly Bitmap FiboCircleIcon;
    internal static readonly Bitmap FiboRetracementIcon;
    internal static readonly Bitmap FiboFanIcon;
    internal static readonly Bitmap FiboTimeZonesIcon;
    internal static readonly Bitmap TironeIcon;
    internal static readonly Bitmap QuadLinesIcon;
    internal static readonly Bitmap RegressionIcon;
    internal static readonly Bitmap ErrorChannelsIcon;
    internal static readonly Bitmap RectangleDrawingIcon;
    internal static readonly Bitmap HorizontalLineIcon;
    internal static readonly Bitmap VerticalLineIcon;
    internal static readonly Bitmap ForkDrawingIcon;
    internal static readonly Bitmap ArcIcon;
    internal static readonly Bitmap ArrowIcon;
    internal static readonly Bitmap DiamondIcon;
    internal static readonly Bitmap DotIcon;
    internal static readonly Bitmap AdvancedLineDrawingIcon;
    internal static readonly Bitmap SquareIcon;
    internal static readonly Bitmap FreehandDrawingIcon;
    internal static readonly Bitmap ArrowDownIcon;
    internal static readonly Bitmap ArrowUpIcon;
    internal static readonly Bitmap TriangleIcon;
    internal static readonly Bitmap SlopeDrawingIcon;
    internal static readonly Bitmap ArrowLeftIcon;
    internal static readonly Bitmap ArrowRightIcon;
    /// <summary>
    /// Chart style icons for bar, candle, band, mountain, point-and-figure, Renko, Kagi,
    /// three-line-break, equivolume and candle-volume displays.
    /// </summary>
    internal static readonly Bitmap BarsIcon;
    internal static readonly Bitmap CandlesIcon;
    internal static readonly Bitmap BandsIcon;
    internal static readonly Bitmap MountainChartIcon;
    internal static readonly Bitmap PointAndFigureIcon;
    internal static readonly Bitmap RenkoIcon;
    internal static readonly Bitmap KagiIcon;
    internal static readonly Bitmap ThreeLineBreakIcon;
    internal static readonly Bitmap EquiVolumeIcon;
    internal static readonly Bitmap EquiVolumeShadowIcon;
    internal static readonly Bitmap CandleVolumeIcon;
    internal static readonly Bitmap OrderStreamIcon;
    /// <summary>
    /// Reads the same resource property as AutoHideOffIcon, so both fields show the same picture,
    /// and changing that picture means editing that one resource.
    /// </summary>
    internal static readonly Bitmap AutoHideOffAltIcon;
    internal static readonly Bitmap AutoHideOnIcon;
    internal static readonly Bitmap MarketTimeIcon;
    internal static readonly Bitmap NonMarketTimeIcon;
    /// <summary>
    /// Both fonts are created once and shared by every caller, so disposing either one would affect
    /// all users of the field.
    /// </summary>
    internal static readonly Font ChartFont;
    internal static readonly Font SansSerifFont;

    /// <summary>
    /// Returns null whatever drawing type is passed.
    /// </summary>
    internal static Image GetDrawingIcon(ChartDrawingObjectType type)
    {
      return (Image) null;
    }

    /// <summary>
    /// Returns null for any name, including null or empty, and never touches the resources.
    /// </summary>
    internal static Image LoadImage(string name)
    {
      return (Image) null;
    }

    /// <summary>
    /// Each assignment matches one field declaration. A resource that fails stops the remaining
    /// assignments, and the resulting type initializer error then surfaces on every later access.
    /// </summary>
    static ChartImages()
    {
      PublicWatermarkImage = Resources.Img_PublicWatersign;
      ValbeZaLogo = Resources.Img_ValbeZaLogo;
      ValbeZaPlusPlusLogo = Resources.Img_ValbeZaPlusPlusLogo;
      DelayedDataIcon = Resources.Img_Chart_Delayed_Data_16x16;
      RealtimeDataIcon = Resources.Img_Chart_Realtime_Data_16x16;
      PolledDataIcon = Resources.Img_Chart_Polled_Data_16x16;
      SimAccountIcon = Resources.Img_Chart_Account_Sim_16x16;
      DemoAccountIcon = Resources.Img_Chart_Account_Demo_16x16;
      RealAccountIcon = Resources.Img_Chart_Account_Real_16x16;
      MinimizeIcon = Resources.minimize;
      MaximizeIcon = Resources.maximize;
      AutoHideOffIcon = Resources.AutoHideOff;
      // The only image not read from the chart manager's Resources class; it comes from the common
      // image resources.
      SettingsIcon = ImageResources.General_Settings_16x16;
      TextDrawingIcon = Resources.Img_Drawing_Text;
      LineDrawingIcon = Resources.Img_Drawing_Line;
      WaveDrawingIcon = Resources.Img_Drawing_Wave;
      RulerDrawingIcon = Resources.Img_Drawing_Ruler;
      EllipseIcon = Resources.ellipse;
      SpeedLinesIcon = Resources.speedLines;
      FanDrawingIcon = Resources.Img_Drawing_Fan;
      FiboCircleIcon = Resources.fibo_circle;
      FiboRetracementIcon = Resources.fibo_retracement;
      FiboFanIcon = Resources.fibo_fan;
      FiboTimeZonesIcon = Resources.fibo_timeZones;
      TironeIcon = Resources.tirone;
      QuadLinesIcon = Resources.quadLines;
      RegressionIcon = Resources.raffRegression;
      ErrorChannelsIcon = Resources.errorChannels;
      RectangleDrawingIcon = Resources.Img_Drawing_Rectangle;
      HorizontalLineIcon = Resources.horizontal_line;
      VerticalLineIcon = Resources.vertical_line;
      ForkDrawingIcon = Resources.Img_Drawing_Fork;
      ArcIcon = Resources.arc;
      ArrowIcon = Resources.arrow;
      DiamondIcon = Resources.diamond;
      DotIcon = Resources.dot;
      AdvancedLineDrawingIcon = Resources.Img_Drawing_LineAdvanced;
      SquareIcon = Resources.square;
      FreehandDrawingIcon = Resources.Img_Drawing_Freehand;
      ArrowDownIcon = Resources.arrow_down;
      ArrowUpIcon = Resources.arrow_up;
      TriangleIcon = Resources.triangle;
      SlopeDrawingIcon = Resources.Img_Drawing_Slope;
      ArrowLeftIcon = Resources.arrow_left;
      ArrowRightIcon = Resources.arrow_right;
      BarsIcon = Resources.Img_Bars;
      CandlesIcon = Resources.Img_Candles;
      BandsIcon = Resources.Img_Bands;
      MountainChartIcon = Resources.Img_MountainChart;
      PointAndFigureIcon = Resources.Img_PointAndFigure;
      RenkoIcon = Resources.Img_Renko;
      KagiIcon = Resources.Img_Kagi;
      ThreeLineBreakIcon = Resources.Img_ThreeLineBreak;
      EquiVolumeIcon = Resources.Img_EquiVolume;
      EquiVolumeShadowIcon = Resources.Img_EquiVolumeShadow;
      CandleVolumeIcon = Resources.Img_CandleVolume;
      OrderStreamIcon = Resources.Img_OrderStream_32x32;
      AutoHideOffAltIcon = Resources.AutoHideOff;
      AutoHideOnIcon = Resources.AutoHideOn;
      MarketTimeIcon = Resources.Img_MarketTime;
      NonMarketTimeIcon = Resources.Img_NonMarketTime;
      // Arial at 8 points. The font below uses the system's generic sans-serif family at 7.5
      // points, so its face depends on the machine.
      ChartFont = new Font("Arial", 8f);
      SansSerifFont = new Font(FontFamily.GenericSansSerif, 7.5f);
    }
  }
}
