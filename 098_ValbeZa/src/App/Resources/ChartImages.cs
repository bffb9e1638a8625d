/*
 * Holds the chart images and one font as static readonly fields, all filled once by the static
 * constructor. Every picture but one comes from ValbeZa.ChartManager.Properties.Resources; only
 * the general-settings bitmap comes from ValbeZa.CommonResources.ImageResources. After loading,
 * every caller that reads a field gets the same reference. Because the fields are readonly,
 * nothing outside the constructor can point them at other pictures.
 */
using GuiLib = ValbeZa.UserControls.GuiLib;
using System.Drawing;
using System.Windows.Media;
using DRASALIA.ChartObjects;
using ValbeZa.ChartManager;
using DRASALIA.Primitives;
using DRASALIA.Tags;
using System.Windows;
using ValbeZa.Plugins;
using DRASALIA.Properties;
using ValbeZa.Helper;
using LicenseHelper = ValbeZa.Plugins.LicenseHelper;

namespace App.Resources;

/// <summary>
/// Being static, the class is never instantiated, and its members are reached only through the type
/// name.
/// </summary>
internal static class ChartImages
{
	/// <summary>
	/// Set from the resource entry Img_PublicWatersign. That name is spelled differently from the
	/// field's, so search for the resource name when replacing the picture.
	/// </summary>
	internal static readonly Image PublicWatermarkImage;

	/// <summary>
	/// ValbeZaLogoImage and ValbeZaPlusPlusLogoImage are read from Img_ValbeZaLogo and
	/// Img_ValbeZaPlusPlusLogo.
	/// </summary>
	internal static readonly Image ValbeZaLogoImage;

	internal static readonly Image ValbeZaPlusPlusLogoImage;

	internal static readonly Image TraderChallengeImage;

	/// <summary>
	/// This field and the two after it are filled from the Img_Chart_*_Data entries. Like the other
	/// fields above MinimizeBitmap, they are typed Image, so code needing Bitmap-only members such
	/// as GetPixel must cast them.
	/// </summary>
	internal static readonly Image DelayedDataImage;

	internal static readonly Image RealtimeDataImage;

	internal static readonly Image PolledDataImage;

	/// <summary>
	/// SimAccountImage, DemoAccountImage and RealAccountImage are read from the Img_Chart_Account_*
	/// entries, with Sim, Demo and Real as the suffixes.
	/// </summary>
	internal static readonly Image SimAccountImage;

	internal static readonly Image DemoAccountImage;

	internal static readonly Image RealAccountImage;

	/// <summary>
	/// From here to NonMarketTimeBitmap every field is typed Bitmap. The constructor only compiles
	/// while each matching resource property returns a Bitmap, so changing a resource's type breaks
	/// the build here.
	/// </summary>
	internal static readonly Bitmap MinimizeBitmap;

	internal static readonly Bitmap MaximizeBitmap;

	/// <summary>
	/// Read from Img_AutoHideOff, the same resource entry that AutoHideOffAltBitmap uses, so the
	/// two fields hold the same picture. Change both assignments together if that picture is
	/// replaced.
	/// </summary>
	internal static readonly Bitmap AutoHideOffBitmap;

	/// <summary>
	/// This is the one field loaded from ValbeZa.CommonResources.ImageResources rather than from
	/// the chart manager's own resources.
	/// </summary>
	internal static readonly Bitmap GeneralSettingsBitmap;

	internal static readonly Bitmap DrawingTextBitmap;

	internal static readonly Bitmap DrawingLineBitmap;

	internal static readonly Bitmap DrawingWaveBitmap;

	internal static readonly Bitmap DrawingRulerBitmap;

	internal static readonly Bitmap EllipseBitmap;

	internal static readonly Bitmap SpeedLinesBitmap;

	internal static readonly Bitmap DrawingFanBitmap;

	/// <summary>
	/// The four Fibo* bitmaps map to resource entries with lowercase suffixes (Img_Fibo_circle,
	/// Img_Fibo_retracement, Img_Fibo_fan, Img_Fibo_timeZones).
	/// </summary>
	internal static readonly Bitmap FiboCircleBitmap;

	internal static readonly Bitmap FiboRetracementBitmap;

	internal static readonly Bitmap FiboFanBitmap;

	internal static readonly Bitmap FiboTimeZonesBitmap;

	internal static readonly Bitmap TironeBitmap;

	internal static readonly Bitmap QuadLinesBitmap;

	internal static readonly Bitmap RaffRegressionBitmap;

	internal static readonly Bitmap ErrorChannelsBitmap;

	internal static readonly Bitmap DrawingRectangleBitmap;

	internal static readonly Bitmap HorizontalLineBitmap;

	internal static readonly Bitmap VerticalLineBitmap;

	internal static readonly Bitmap DrawingForkBitmap;

	internal static readonly Bitmap ArcBitmap;

	internal static readonly Bitmap ArrowBitmap;

	internal static readonly Bitmap DiamondBitmap;

	internal static readonly Bitmap DotBitmap;

	internal static readonly Bitmap DrawingLineAdvancedBitmap;

	internal static readonly Bitmap SquareBitmap;

	internal static readonly Bitmap DrawingFreehandBitmap;

	internal static readonly Bitmap ArrowDownBitmap;

	internal static readonly Bitmap ArrowUpBitmap;

	internal static readonly Bitmap TriangleBitmap;

	internal static readonly Bitmap DrawingSlopeBitmap;

	/// <summary>
	/// Its resource entry is spelled Img_SlopCounterTrend, without the second "e", which matters
	/// when looking it up.
	/// </summary>
	internal static readonly Bitmap SlopeCounterTrendBitmap;

	internal static readonly Bitmap ArrowLeftBitmap;

	internal static readonly Bitmap ArrowRightBitmap;

	internal static readonly Bitmap BarsBitmap;

	internal static readonly Bitmap CandlesBitmap;

	internal static readonly Bitmap BandsBitmap;

	internal static readonly Bitmap MountainChartBitmap;

	internal static readonly Bitmap PointAndFigureBitmap;

	internal static readonly Bitmap RenkoBitmap;

	internal static readonly Bitmap KagiBitmap;

	internal static readonly Bitmap ThreeLineBreakBitmap;

	internal static readonly Bitmap EquiVolumeBitmap;

	internal static readonly Bitmap EquiVolumeShadowBitmap;

	internal static readonly Bitmap CandleVolumeBitmap;

	internal static readonly Bitmap OrderStreamBitmap;

	/// <summary>
	/// Loaded from Img_AutoHideOff, the same entry as AutoHideOffBitmap, not from a separate
	/// resource.
	/// </summary>
	internal static readonly Bitmap AutoHideOffAltBitmap;

	internal static readonly Bitmap AutoHideOnBitmap;

	internal static readonly Bitmap MarketTimeBitmap;

	internal static readonly Bitmap NonMarketTimeBitmap;

	/// <summary>
	/// Arial at 8 points, since the Font(string, float) constructor measures in points. The font is
	/// created once and shared by every reader, so a caller that disposed it would break all later
	/// drawing that uses it.
	/// </summary>
	internal static readonly System.Drawing.Font ChartFont;

	/// <summary>
	/// The runtime runs this once, before the first access to any member. No assignment reads
	/// another field, so their order does not matter. If loading any resource throws, every later
	/// access to the class fails with a TypeInitializationException.
	/// </summary>
	static ChartImages()
	{
		PublicWatermarkImage = ValbeZa.ChartManager.Properties.Resources.Img_PublicWatersign;
		ValbeZaLogoImage = ValbeZa.ChartManager.Properties.Resources.Img_ValbeZaLogo;
		ValbeZaPlusPlusLogoImage = ValbeZa.ChartManager.Properties.Resources.Img_ValbeZaPlusPlusLogo;
		TraderChallengeImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_TraderChallenge;
		DelayedDataImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Delayed_Data;
		RealtimeDataImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Realtime_Data;
		PolledDataImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Polled_Data;
		SimAccountImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Account_Sim;
		DemoAccountImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Account_Demo;
		RealAccountImage = ValbeZa.ChartManager.Properties.Resources.Img_Chart_Account_Real;
		MinimizeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Minimize;
		MaximizeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Maximize;
		AutoHideOffBitmap = ValbeZa.ChartManager.Properties.Resources.Img_AutoHideOff;
		GeneralSettingsBitmap = ValbeZa.CommonResources.ImageResources.Img_General_Settings;
		DrawingTextBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Text;
		DrawingLineBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Line;
		DrawingWaveBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Wave;
		DrawingRulerBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Ruler;
		EllipseBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Ellipse;
		SpeedLinesBitmap = ValbeZa.ChartManager.Properties.Resources.Img_SpeedLines;
		DrawingFanBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Fan;
		// Resource names here mix lowercase suffixes. Match the resource class's exact spelling
		// when adding or renaming an entry, or the constructor will not compile.
		FiboCircleBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Fibo_circle;
		FiboRetracementBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Fibo_retracement;
		FiboFanBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Fibo_fan;
		FiboTimeZonesBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Fibo_timeZones;
		TironeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Tirone;
		QuadLinesBitmap = ValbeZa.ChartManager.Properties.Resources.Img_QuadLines;
		RaffRegressionBitmap = ValbeZa.ChartManager.Properties.Resources.Img_RaffRegression;
		ErrorChannelsBitmap = ValbeZa.ChartManager.Properties.Resources.Img_ErrorChannels;
		DrawingRectangleBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Rectangle;
		HorizontalLineBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Horizontal_line;
		VerticalLineBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Vertical_line;
		DrawingForkBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Fork;
		ArcBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arc;
		ArrowBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arrow;
		DiamondBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Diamond;
		DotBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Dot;
		DrawingLineAdvancedBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_LineAdvanced;
		SquareBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Square;
		DrawingFreehandBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Freehand;
		ArrowDownBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arrow_down;
		ArrowUpBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arrow_up;
		TriangleBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Triangle;
		DrawingSlopeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Drawing_Slope;
		SlopeCounterTrendBitmap = ValbeZa.ChartManager.Properties.Resources.Img_SlopCounterTrend;
		ArrowLeftBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arrow_left;
		ArrowRightBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Arrow_right;
		BarsBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Bars;
		CandlesBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Candles;
		BandsBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Bands;
		MountainChartBitmap = ValbeZa.ChartManager.Properties.Resources.Img_MountainChart;
		PointAndFigureBitmap = ValbeZa.ChartManager.Properties.Resources.Img_PointAndFigure;
		RenkoBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Renko;
		KagiBitmap = ValbeZa.ChartManager.Properties.Resources.Img_Kagi;
		ThreeLineBreakBitmap = ValbeZa.ChartManager.Properties.Resources.Img_ThreeLineBreak;
		EquiVolumeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_EquiVolume;
		EquiVolumeShadowBitmap = ValbeZa.ChartManager.Properties.Resources.Img_EquiVolumeShadow;
		CandleVolumeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_CandleVolume;
		OrderStreamBitmap = ValbeZa.ChartManager.Properties.Resources.Img_OrderStream;
		AutoHideOffAltBitmap = ValbeZa.ChartManager.Properties.Resources.Img_AutoHideOff;
		AutoHideOnBitmap = ValbeZa.ChartManager.Properties.Resources.Img_AutoHideOn;
		MarketTimeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_MarketTime;
		NonMarketTimeBitmap = ValbeZa.ChartManager.Properties.Resources.Img_NonMarketTime;
		ChartFont = new System.Drawing.Font("Arial", 8f);
	}

	internal static Image GetDrawingImage(ChartDrawingObjectType drawingType)
	{
		return default;
	}

	private static Bitmap GetDrawingBitmap(ChartDrawingObjectType drawingType)
	{
		return default;
	}

	internal static Image GetImageByName(string name)
	{
		return default;
	}
}
