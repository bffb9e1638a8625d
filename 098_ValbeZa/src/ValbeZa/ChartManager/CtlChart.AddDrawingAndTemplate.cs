/*
 * Creates chart drawings by pairing each chart-side shape, which is painted in a panel and carries
 * its style as tags, with a drawing descriptor that records the same anchors and styling. Each
 * pair is handed to AddDrawObject, AddFilled or AddOutlined together with panel, owner, tag,
 * autoScale and showOnTop. Overloads without showOnTop forward to their full versions with false.
 * Drawings are removed from _drawObjects, from their panel's object list and from _zOrders in one
 * step. Chart templates are applied part by part under a ChartTemplatePart bit mask and captured
 * back into a ChartTemplateItem. Several display flags ask for a repaint when set.
 */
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
using ValbeZa.Helper;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using DRASALIA;
using Drawings;
using System.Linq;
using ChartDiamondDrawings;
using ChartDotDrawings;
using ChartEllipseDrawings;
using ChartFibonacciCircleDrawings;
using ChartFibonacciRetracementDrawings;
using ChartDocking;
using ChartSignalDrawings;
using Charting.Arcs;
using Charting.FixedText;
using Charting.Pitchforks;
using Charting.Labels;
using Charting.Regions;
using Charting.Squares;
using Charting.TrendLines;
using Charting.TrendChannels;
using Charting.Triangles;
using DRASALIA.Tags;
using DrawingBase;
using Drawings.ArrowLine;
using Drawings.FibonacciProjections;
using Drawings.FibonacciTimeZones;
using Drawings.GannFan;
using Drawings.HorizontalLine;
using Drawings.Ray;
using Drawings.Rectangle;
using Drawings.VerticalLine;
using RegionBorderCharts;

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
			// The diamond shape gets no style tag here; the colour reaches AddFilled as its own
			// argument, and the descriptor carries the same point and colour.
			return AddFilled(panel, owner, tag, autoScale, new ChartDiamond(x, y), color, new DiamondDrawing { X = x, Y = y, Color = color }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			return AddFilled(panel, owner, tag, autoScale, new ChartDot(x, y), color, new DotDrawing { X = x, Y = y, Color = color }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			// AddOutlined receives a factory that takes a pen, so the descriptor is built with
			// whatever pen the helper supplies rather than one made here; the area colour is
			// copied into the descriptor's Color in every case.
			return AddOutlined(panel, owner, tag, autoScale, new ChartEllipse(startX, startY, endX, endY), color, areaColor, pen => new EllipseDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen, Color = areaColor }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop)
		{
			// No colour or pen is taken as input; the chart object is constructed first because
			// the descriptor's Pen is read from it on the next line.
			var fibonacci = new ChartFibonacciArcs(startX, startY, endTime, endY);
			return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciCircleDrawing { X1 = startX, Y1 = startY, X2 = endTime, Y2 = endY, Pen = fibonacci.Pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			var fibonacci = new ChartFibonacciRetracements(startX, startY, endX, endY);
			return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciRetracementDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = fibonacci.Pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
		{
			var fibonacci = new ChartFibonacciProjections(anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y);
			return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciProjectionsDrawing { X1 = anchor1Time, Y1 = anchor1Y, X2 = anchor2Time, Y2 = anchor2Y, X3 = anchor3Time, Y3 = anchor3Y, Pen = fibonacci.Pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
		{
			var fibonacci = new ChartFibonacciTimeZones(startX, startY, endX, endY);
			// No autoScale parameter exists for this drawing, so false is always passed to
			// AddDrawObject.
			return AddDrawObject(panel, owner, tag, false, fibonacci, new FibonacciTimeZonesDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = fibonacci.Pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
		{
			// Unlike the line drawings, the Gann fan descriptor is given no pen and no colour,
			// only its two anchors.
			return AddDrawObject(panel, owner, tag, autoScale, new ChartGannFan(x1, y1, x2, y2), new GannFanDrawing { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// The one pen from CreatePen is referenced both by the style tag on the chart line and
			// by the descriptor, so both see the same Pen instance.
			var line = new ChartHorizontalLine(y);
			var pen = CreatePen(color, dashStyle, width);
			line.AddTag(new TagDrawingProperties(pen));
			return AddDrawObject(panel, owner, tag, autoScale, line, new HorizontalLineDrawing { Y = y, Pen = pen }, showOnTop);
        }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
											  DateTime startX, double startY, DateTime endX, double endY,
											  Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// Same pattern as the horizontal line: a single pen is shared by the
			// TagDrawingProperties on the chart object and by the descriptor.
			var line = new ChartTrendLine(startX, startY, endX, endY);
			var pen = CreatePen(color, dashStyle, width);
			line.AddTag(new TagDrawingProperties(pen));
			return AddDrawObject(panel, owner, tag, autoScale, line, new TrendLineDrawObject { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale,
												 DateTime startX, double startY, DateTime endX, double endY,
												 Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// Builds an ordinary trend line first, then extends it. The cast holds only if
			// AddDrawingTrendLine returns a TrendLineDrawObject; any other ITrendLine would throw
			// InvalidCastException.
			var line = (TrendLineDrawObject)AddDrawingTrendLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
			// Extension is set on the chart object after it has already been added, through
			// ChartObj, and reaches both the start and the end.
			line.ChartObj.ExtendXBegin = line.ChartObj.ExtendXEnd = true;
			return line;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// The ray follows the same shared-pen pattern as the trend line, with one pen used by
			// the tag and by the descriptor.
			var ray = new ChartRay(anchor1X, anchor1Y, anchor2X, anchor2Y);
			var pen = CreatePen(color, dashStyle, width);
			ray.AddTag(new TagDrawingProperties(pen));
			return AddDrawObject(panel, owner, tag, autoScale, ray, new RayDrawing { X1 = anchor1X, Y1 = anchor1Y, X2 = anchor2X, Y2 = anchor2Y, Pen = pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
		{
			// Goes through AddOutlined like the ellipse, with a pen-taking factory so the
			// descriptor uses the pen that the helper supplies.
			return AddOutlined(panel, owner, tag, autoScale, new ChartRectangle(startX, startY, endX, endY), color, areaColor, pen => new RectangleDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen, Color = areaColor }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor, bool showOnTop)
		{
			// An empty outline colour gives a null pen and an empty area colour a null brush. The
			// pen instance is then shared with the descriptor, while the descriptor keeps
			// areaColor even when it is empty.
			var pen = outlineColor.IsEmpty ? null : new Pen(outlineColor);
			var region = new RegionBorderPanelObject(border1, border2, pen, areaColor.IsEmpty ? null : new SolidBrush(areaColor));
			// A region is bounded by two IRegionBorder objects rather than by time and price
			// anchors, so autoScale is always false here.
			return AddDrawObject(panel, owner, tag, false, region, new RegionDrawObject { Pen = pen, Color = areaColor }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			// Same path as the diamond and the dot: the colour goes to AddFilled alongside a
			// descriptor holding the point and colour.
			return AddFilled(panel, owner, tag, autoScale, new ChartSquare(x, y), color, new SquareDrawObject { X = x, Y = y, Color = color }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop)
		{
			// The label is placed at a time/price point, and yPixelOffset shifts it vertically in
			// pixels.
			var label = new ChartLabel(x, y, text, yPixelOffset, alignment, hAlign, vAlign);
			// Null outline or fill is used when the matching colour is empty; the text brush is
			// always created.
			label.AddTag(new TagTextAppearance(font)
            {
				Text = new SolidBrush(textColor),
				Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor),
				Fill = areaColor.IsEmpty ? null : new SolidBrush(areaColor)
			});
			// The descriptor builds its own Pen from outlineColor, a separate instance from the
			// tag's pen, and keeps areaColor as FillColor even when it is empty.
			var drawing = new LabelDrawObject
            {
				X = x, Y = y, YpixelOffset = yPixelOffset, TextColor = textColor, Font = font, Alignment = alignment,
				HorizontalAlign = hAlign, VerticalAlign = vAlign, Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor), FillColor = areaColor
			};
			((IText)drawing).Text = text;
			// The text itself is assigned through the IText interface rather than in the
			// initializer.
			return AddDrawObject(panel, owner, tag, autoScale, label, drawing, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop)
		{
			// Docked text is placed by TextPosition and has no time or price coordinate, so
			// autoScale is always false on the call below.
			var label = new DockedChartText(text, textPosition);
			label.AddTag(new TagTextAppearance(font)
            {
				Text = new SolidBrush(textColor),
				Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor),
				Fill = areaColor.IsEmpty ? null : new SolidBrush(areaColor)
			});
			// As with the free text, the tag and the descriptor each get their own Pen created
			// from outlineColor.
			return AddDrawObject(panel, owner, tag, false, label, new FixedTextDrawObject
            {
				Position = textPosition, SText = text, TextColor = textColor, Font = font, Color = areaColor,
				Pen = outlineColor.IsEmpty ? null : new Pen(outlineColor)
			}, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private ITextFixed BuildFixedText(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, Padding padding, int? maxWidth = null, bool showOnTop = false)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
		{
			// This descriptor exposes its pen through a lower-case member named pen; the area
			// colour is copied as for the ellipse and rectangle.
			return AddOutlined(panel, owner, tag, autoScale, new ChartTriangle(anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y), color, areaColor, pen => new TriangleDrawObject { X1 = anchor1X, Y1 = anchor1Y, X2 = anchor2X, Y2 = anchor2Y, X3 = anchor3X, Y3 = anchor3Y, pen = pen, Color = areaColor }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			// The up and down triangles are styled by a solid brush of the given colour in the
			// tag, and the descriptor stores that colour.
			var triangle = new ChartTriangleUp(x, y);
			triangle.AddTag(new TagDrawingProperties(new SolidBrush(color)));
			return AddDrawObject(panel, owner, tag, autoScale, triangle, new TriangleUpDrawObject { X = x, Y = y, Color = color }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
		{
			var triangle = new ChartTriangleDown(x, y);
			triangle.AddTag(new TagDrawingProperties(new SolidBrush(color)));
			return AddDrawObject(panel, owner, tag, autoScale, triangle, new TriangleDownDrawObject { X = x, Y = y, Color = color }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
		{
			// A vertical line has only a time coordinate, so it is added with autoScale false
			// whatever the caller wants.
			var line = new ChartVerticalLine(x);
			var pen = CreatePen(color, dashStyle, width);
			line.AddTag(new TagDrawingProperties(pen));
			return AddDrawObject(panel, owner, tag, false, line, new VerticalLineDrawing { X = x, Pen = pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop)
		{
			// The third channel anchor starts at anchor 1. If the master data is null or no bar
			// qualifies, it stays there, giving a channel with no width.
			DateTime x3 = anchor1Time;
			double y3 = anchor1Y, furthest = 0;
			var data = _chart.MasterDataChart;
			// The null check is part of the loop condition, so a missing master series skips the
			// scan entirely.
			for (int i = 0; data != null && i < data.Count; i++)
            {
				// Skips anything that is not a CandleBar. It also skips bars on the same side of
				// both anchors, unless the bar's date equals one of them. Because == binds tighter
				// than &&, only bars between the anchors, in either order, or at an anchor are
				// measured.
				if (!(data.Get(i) is CandleBar bar) || bar.Date < anchor1Time == bar.Date < anchor2Time && bar.Date != anchor1Time && bar.Date != anchor2Time)
					continue;
				// Price of the anchor line at the bar's time, found by linear interpolation in
				// seconds. Example: anchor 1 at 10:00 and 100, anchor 2 at 10:10 and 110, bar at
				// 10:05: 100 + 10 × 300 / 600 = 105. Equal anchor times use anchor1Y to avoid
				// dividing by zero.
				double line = anchor2Time == anchor1Time ? anchor1Y : anchor1Y + (anchor2Y - anchor1Y) * (bar.Date - anchor1Time).TotalSeconds / (anchor2Time - anchor1Time).TotalSeconds;
				// Both the high and the low are tested against the line. Continuing the example, a
				// bar with high 108 and low 103 gives distances 3 and 2, so the high at 10:05
				// becomes the third anchor.
				foreach (double price in new[] { bar.High, bar.Low })
					if (Math.Abs(price - line) > furthest)
					{
						furthest = Math.Abs(price - line);
						x3 = bar.Date;
						y3 = price;
					}
            }
			// The channel is built from both anchors plus the farthest point found; the descriptor
			// records only the two anchor times and the channel's pen.
			var channel = new ChartTrendChannel(anchor1Time, anchor1Y, anchor2Time, anchor2Y, x3, y3);
			return AddDrawObject(panel, owner, tag, autoScale, channel, new TrendChannelDrawObject { X1 = anchor1Time, X2 = anchor2Time, Pen = channel.Pen }, showOnTop);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, DateTime x3, double y3, Color color, DashStyle dashStyle, int width)
		{
			// Forwards to the overload with a showOnTop parameter, passing false; the remaining
			// short overloads below do the same.
			return AddDrawingAndrewsPitchfork(panel, owner, tag, autoScale, x1, y1, x2, y2, x3, y3, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, DateTime middleX = default(DateTime), double middleY = double.NegativeInfinity)
		{
			// middleX and middleY are passed on as given, including their default values
			// default(DateTime) and negative infinity.
			return AddDrawingArc(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false, middleX, middleY);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
		{
			return AddDrawingArrowDown(panel, owner, tag, autoScale, x, y, color, size, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
		{
			return AddDrawingArrowUp(panel, owner, tag, autoScale, x, y, color, size, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingArrowLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddDrawingDiamond(panel, owner, tag, autoScale, x, y, color, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddDrawingDot(panel, owner, tag, autoScale, x, y, color, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return AddDrawingEllipse(panel, owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY)
		{
			return AddDrawingFibonacciCircle(panel, owner, tag, autoScale, startX, startY, endTime, endY, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY)
		{
			return AddDrawingFibonacciRetracements(panel, owner, tag, autoScale, startX, startY, endX, endY, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
		{
			return AddDrawingFibonacciProjections(panel, owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY)
		{
			return AddDrawingFibonacciTimeExtensions(panel, owner, tag, startX, startY, endX, endY, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2)
		{
			return AddDrawingGannFan(panel, owner, tag, autoScale, x1, y1, x2, y2, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingHorizontalLine(panel, owner, tag, autoScale, y, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingTrendLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingExtendedLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingRay(panel, owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
		{
			return AddDrawingRectangle(panel, owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor)
		{
			return AddDrawingRegion(panel, owner, tag, border1, border2, outlineColor, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddDrawingSquare(panel, owner, tag, autoScale, x, y, color, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor)
		{
			return AddDrawingText(panel, owner, tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor)
		{
			return AddDrawingTextFixed(panel, owner, tag, text, textPosition, textColor, font, outlineColor, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
		{
			return AddDrawingTriangle(panel, owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddDrawingTriangleUp(panel, owner, tag, autoScale, x, y, color, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
		{
			return AddDrawingTriangleDown(panel, owner, tag, autoScale, x, y, color, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width)
		{
			return AddDrawingVerticalLine(panel, owner, tag, x, color, dashStyle, width, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITimeAlertDrawing AddDrawingTimeAlert(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width, string label = null, Image image = null, bool showOnTop = false)
		{
			// A null label becomes an empty string on the chart object, while the descriptor below
			// receives the label exactly as given, null included.
			var line = new ChartTimeAlert(x) { Label = label ?? string.Empty, Image = image };
			var pen = CreatePen(color, dashStyle, width);
			line.AddTag(new TagDrawingProperties(pen));
			// ImageSize is set only when an image is supplied.
			if (image != null)
				line.ImageSize = image.Size;
			// The generic arguments type the chart object as a ChartVerticalLine, which
			// ChartTimeAlert must derive from for this call to compile; autoScale is always false
			// because the alert has only a time coordinate.
			return AddDrawObject<Drawings.TimeAlert.TimeAlertDrawing, ChartVerticalLine>(panel, owner, tag, false, line, new Drawings.TimeAlert.TimeAlertDrawing { X = x, Pen = pen, Label = label }, showOnTop);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y)
		{
			return AddDrawingTrendChannel(panel, owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RemoveDrawingsOfType<TDrawing>(string tag) where TDrawing : DRASALIA.IChartDrawing
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveDrawObject(IDrawObject drawing)
		{
			// Returns false, touching nothing, for null, for objects that are not DrawObjectBase,
			// and for ones not in _drawObjects. Removing from the list first means a second call
			// for the same object also returns false.
			var drawObject = drawing as DrawObjectBase;
			if (drawObject == null || !_drawObjects.Remove(drawObject))
				return false;
			// The panel is looked up by the drawing's panel index, and a missing panel skips this
			// step. The ChartObject cast throws if the object is not an IChartPanelObject.
			GetPanel(drawObject.Panel)?.Objects.Remove((IChartPanelObject)drawObject.ChartObject);
			_zOrders.Remove((IChartPanelObject)drawObject.ChartObject);
			// Invalidation runs only after a real removal.
			_chart.Mark2Invalidate(true);
			return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveDrawObject(int id)
		{
			// An unknown id yields null, which the overload above turns into false; with duplicate
			// ids only the first match is removed.
			return RemoveDrawObject(_drawObjects.FirstOrDefault(d => d.Id == id));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<IDrawObject> GetDrawObjects()
		{
			// Returns a copy, so callers can remove drawings while iterating the result without
			// changing the sequence they are walking.
			return _drawObjects.ToList();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void MarkAsInvalidate()
		{
			_chart.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnChartEvent(DrawObjectBase target)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyTemplatePart(TemplateItem template, ChartTemplatePart chartTemplatePart)
		{
			// Templates of any other type are ignored, and each flag in the mask is then tested on
			// its own, so any combination of parts can be applied.
			var chartTemplate = template as ChartTemplateItem;
			if (chartTemplate == null)
				return;
			// Without a serializer, the indicators part is skipped and the current indicators are
			// kept.
			var serializator = _core?.ApiManager?.TASerializator;
			// A template with null Indicators passes an empty sequence to SetIndicators, and
			// restored objects that are not IIndicator are dropped by OfType.
			if ((chartTemplatePart & ChartTemplatePart.Indicators) != 0 && serializator != null)
				SetIndicators((chartTemplate.Indicators ?? new List<TAState>()).Select(serializator.Restore).OfType<IIndicator>());
			if ((chartTemplatePart & ChartTemplatePart.TradeMarkers) != 0)
				TradeMarkersViewMode = chartTemplate.TradeMarkersViewMode;
			// A zoom factor of zero or below is ignored. For example, applying Indicators with
			// ZoomFactor and a stored zoom of 0 changes only the indicators.
			if ((chartTemplatePart & ChartTemplatePart.ZoomFactor) != 0 && chartTemplate.ZoomFactor > 0)
				Zoom(chartTemplate.ZoomFactor);
			if ((chartTemplatePart & ChartTemplatePart.ShowPriceLine) != 0)
				ShowPriceLine = chartTemplate.ShowPriceLine;
			// Quick trader settings are applied before its visibility is set.
			if ((chartTemplatePart & ChartTemplatePart.QuickTraderSettings) != 0)
			{
				ApplyQuickTraderSettings(chartTemplate.QuickTraderSettings);
				ShowQuickTrader = chartTemplate.ShowQuickTrader;
			}
			// A null trading pad state leaves the current pads unchanged.
			if ((chartTemplatePart & ChartTemplatePart.TradingPads) != 0 && chartTemplate.TradingPadState != null)
				ApplyTradingPadState(chartTemplate.TradingPadState);
			// The text render settings part reads the template's ExecutionSettings; a null value
			// keeps the current _textRenderSettings.
			if ((chartTemplatePart & ChartTemplatePart.TextRenderSettings) != 0 && chartTemplate.ExecutionSettings != null)
				_textRenderSettings = chartTemplate.ExecutionSettings;
			// Unlike the parts above, bar timer settings are passed on even when null.
			if ((chartTemplatePart & ChartTemplatePart.ShowBarTimer) != 0)
				ApplyBarTimerSettings(chartTemplate.BarTimerSettings);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetTemplateName(ChartTemplateItem templateItem)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ApplyTemplate(TemplateItem template)
		{
			var chartTemplate = template as ChartTemplateItem;
			if (chartTemplate == null)
				return;
			// The name is stored before the parts are applied, and the mask then selects all eight
			// parts handled by ApplyTemplatePart.
			_templateName = chartTemplate.Name;
			ApplyTemplatePart(chartTemplate, ChartTemplatePart.Indicators | ChartTemplatePart.TradeMarkers | ChartTemplatePart.ZoomFactor | ChartTemplatePart.QuickTraderSettings | ChartTemplatePart.ShowPriceLine | ChartTemplatePart.TradingPads | ChartTemplatePart.TextRenderSettings | ChartTemplatePart.ShowBarTimer);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyChartTemplateItem(ChartTemplateItem templateItem, bool partial)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SynchronizeActionBar(object actionBarSettings)
		{
			// The settings argument is not read; the action bar is updated from the chart's own
			// state.
			UpdateActionBar();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ApplyActionBarSettings(ChartActionBarSettings settings, bool synchronize)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TemplateItem GetTemplate()
		{
			// SaveTraderSettings runs before the initializer below reads _quickTraderSettings into
			// the template.
			var serializator = _core?.ApiManager?.TASerializator;
			SaveTraderSettings();
			// Indicators is null when no serializer is available, and ApplyTemplatePart reads a
			// null list as empty. Only indicators that implement IApiBase are saved.
			// BarTimerSettings is cloned, so later changes on the chart do not alter the returned
			// template, and null stays null.
			return new ChartTemplateItem
            {
				Name = _templateName,
				Indicators = serializator == null ? null : _indicators.OfType<IApiBase>().Select(serializator.Save).ToList(),
				TradeMarkersViewMode = _tradeMarkersViewMode,
				ZoomFactor = ZoomFactor,
				ShowQuickTrader = ShowQuickTrader,
				ShowPriceLine = ShowPriceLine,
				QuickTraderSettings = _quickTraderSettings,
				TradingPadState = GetTradingPadState(),
				ExecutionSettings = _textRenderSettings,
				BarTimerSettings = _barTimerSettings?.Clone()
			};
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AlignView2Objects()
		{
			// Each panel's price range is fitted to what stands on it in the visible bars.
			foreach (ChartPanel panel in _chart.Panels)
				panel.ScaleToObjects();
			// Repaints once after every panel has been rescaled.
			MarkAsInvalidate();
		}
        /// <summary>
        /// Null when no history request is set.
        /// </summary>
        public string BarType
		{ get { return _historyRequest?.BarType; } }

		public bool EnableBarUpdate
		{ get; set; }

		/// <summary>
		/// The setter repaints trade markers at once, including when the value is applied from a
		/// template; GetTemplate reads the field directly.
		/// </summary>
		public ChartTradeMarkersViewMode TradeMarkersViewMode
		{
			get { return _tradeMarkersViewMode; }
			set
            {
				_tradeMarkersViewMode = value;
				PaintTradeMarkers();
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsStopLineVisible()
		{
			return _showStopLine;
		}

		/// <summary>
		/// Stop lines, trading data and price alert lines are shown by default; the trader bar
		/// types flag starts at the enum's default value.
		/// </summary>
		private bool _showStopLine = true, _showTradingData = true, _showPriceAlertLines = true;
		private ChartTraderBarTypeViewModes _showTraderBarsTypes;

		/// <summary>
		/// Like ShowTradingData and ShowPriceAlertLines, the getter goes through a private helper
		/// and the setter stores the flag, then asks the chart to repaint.
		/// </summary>
		public bool ShowStopLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return IsStopLineVisible();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_showStopLine = value;
				MarkAsInvalidate();
			}
		}

		public bool ShowTradingData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return IsTradingDataVisible();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_showTradingData = value;
				MarkAsInvalidate();
			}
		}

		public ChartTraderBarTypeViewModes ShowTraderBarsTypes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _showTraderBarsTypes;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// This setter only stores the value.
				_showTraderBarsTypes = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsTradingDataVisible()
		{
			return _showTradingData;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsPriceAlertVisible()
		{
			return _showPriceAlertLines;
		}

		public bool ShowPriceAlertLines
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return IsPriceAlertVisible();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_showPriceAlertLines = value;
				MarkAsInvalidate();
			}
		}

		public double BarsPainted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Counts painted bars inclusively. For example, FirstBarPainted 10 and
				// LastBarPainted 49 give 40, and the result is 0 while Bars is null.
				return Bars == null ? 0.0 : LastBarPainted - FirstBarPainted + 1;
			}
		}
	}
}
