using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Controls.PopupControls;
using ValbeZa.Controls.PopupControls.TradeMarkerControls;
using ValbeZa.Custom;
using ValbeZa.DAL;
using ValbeZa.DAL.CassandraPersistence;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.BackTests;
using ValbeZa.Properties;
using ValbeZa.Userland;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using DRASALIA;
using Drawings;
using NFont = Nevron.Drawing.NFont;
using NFontList = Nevron.Collections.NTypedList<Nevron.Drawing.NFont>;
using ValbeZa.GUI_Controls;

namespace ValbeZa.ChartManager
{
	public sealed partial class CtlChart : AlroniaBaseUserControl, IChart, IPluginResource, IWorkspaceItem, IControl, IDisposable, ITemplatable, IInstrumentHolder, IMarketChartInstrumentPropertiesProvider
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void NotifyDrawingChanged(object drawing, string tag, string name, Color color, bool visible)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnStatusText(string text)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyTaggedStyle(DRASALIA.Taggable taggable, Color color, string tag, bool visible)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
											  DateTime startX, double startY, DateTime endX, double endY,
											  Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
												 DateTime startX, double startY, DateTime endX, double endY,
												 Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITextFixed BuildFixedText(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, Padding padding, int? maxWidth = null, bool showOnTop = false)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, DateTime middleX = default(DateTime), double middleY = double.NegativeInfinity)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITimeAlertDrawing AddDrawingTimeAlert(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveDrawingsOfType<TDrawing>(string tag) where TDrawing : DRASALIA.IChartDrawing
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveDrawObject(IDrawObject drawing)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveDrawObject(int id)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<IDrawObject> GetDrawObjects()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MarkAsInvalidate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChartEvent(DrawObjectBase target)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyTemplatePart(TemplateItem template, ChartTemplatePart chartTemplatePart)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTemplateName(ChartTemplateItem templateItem)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyTemplate(TemplateItem template)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyChartTemplateItem(ChartTemplateItem templateItem, bool partial)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SynchronizeActionBar(object actionBarSettings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyActionBarSettings(ChartActionBarSettings settings, bool synchronize)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TemplateItem GetTemplate()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AlignView2Objects()
		{
		}
        public string BarType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
            }
        }

		public bool EnableBarUpdate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ChartTradeMarkersViewMode TradeMarkersViewMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ChartTradeMarkersViewMode);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsStopLineVisible()
		{
			return true;
		}

		public bool ShowStopLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public bool ShowTradingData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ChartTraderBarTypeViewModes ShowTraderBarsTypes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(ChartTraderBarTypeViewModes);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTradingDataVisible()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsPriceAlertVisible()
		{
			return true;
		}

		public bool ShowPriceAlertLines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public double BarsPainted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0.0;
			}
		}
	}
}
