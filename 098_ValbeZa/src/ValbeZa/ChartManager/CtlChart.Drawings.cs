#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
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
using DRASALIA;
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
using ValbeZa.Plugins;
#endregion

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The drawings that indicators, strategies and plug-ins put on the chart through IChart.AddDrawing*: each is
    /// one of 135's chart objects in the panel of the given index (0: the price panel), handed back as 098's
    /// drawing object (DrawObjectBase) that the chart keeps by id. A drawing added under the tag of one its owner
    /// already has takes that one's place.
    /// </summary>
    public sealed partial class CtlChart
    {
        private readonly List<DrawObjectBase> _drawObjects = new List<DrawObjectBase>();
        private int _lastDrawObjectId;

        private static Pen CreatePen(Color color, DashStyle dashStyle, int width)
        {
            return new Pen(color, width) { DashStyle = dashStyle };
        }

        private ChartPanel GetPanel(int panel)
        {
            return panel >= 0 && panel < _chart.Panels.Count ? _chart.Panels[panel] : null;
        }

        private TDrawing AddDrawObject<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, TDrawing drawing)
            where TDrawing : DrawObjectBase<TChartObj>
            where TChartObj : class, IChartPanelObject
        {
            var same = _drawObjects.FirstOrDefault(d => d.Tag == tag && d.Owner == owner);
            if (same != null)
                RemoveDrawObject(same);
            drawing.Id = ++_lastDrawObjectId;
            drawing.Tag = tag;
            drawing.Owner = owner;
            drawing.Panel = panel;
            drawing.IsAutoAdjustableScale = autoScale;
            drawing.ChartObj = chartObject;
            _drawObjects.Add(drawing);
            // Before the bars come the chart has no panel: SetBars puts the drawings on their panels then.
            GetPanel(panel)?.Objects.Add(chartObject);
            _chart.Mark2Invalidate(true);
            return drawing;
        }

        /// <summary>
        /// A shape outlined in the colour and filled with the area colour (none when empty).
        /// </summary>
        private TDrawing AddOutlined<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, Color color, Color areaColor, Func<Pen, TDrawing> drawing)
            where TDrawing : DrawObjectBase<TChartObj>
            where TChartObj : Taggable, IChartPanelObject
        {
            var pen = new Pen(color);
            chartObject.AddTag(new TagDrawingProperties(pen, areaColor.IsEmpty ? null : new SolidBrush(areaColor)));
            return AddDrawObject(panel, owner, tag, autoScale, chartObject, drawing(pen));
        }

        /// <summary>
        /// A marker filled with the colour.
        /// </summary>
        private TDrawing AddFilled<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, Color color, TDrawing drawing)
            where TDrawing : DrawObjectBase<TChartObj>
            where TChartObj : ChartDrawingOne
        {
            chartObject.AddTag(new TagDrawingProperties(new SolidBrush(color)));
            return AddDrawObject(panel, owner, tag, autoScale, chartObject, drawing);
        }

        /// <summary>
        /// A new drawing of the type (not in drawing mode) that a workspace item puts on the chart; the item's
        /// DrawObject adds it to its panel.
        /// </summary>
        internal T AddNew<T>(ChartPanel panel, IIndicator indicator, string name) where T : IChartDrawing
        {
            return typeof(T).GetConstructor(new[] { typeof(bool) }) != null ? (T)Activator.CreateInstance(typeof(T), false) : Activator.CreateInstance<T>();
        }

        /// <summary>
        /// The core's settings that the chart's drawings are made with.
        /// </summary>
        internal DrawingCore Core => new DrawingCore(_core);

        internal sealed class DrawingCore
        {
            private readonly ICore _core;

            public DrawingCore(ICore core)
            {
                _core = core;
            }

            /// <summary>
            /// Whether the GUI wears a flat skin.
            /// </summary>
            public bool FlatSkin => _core?.GuiManager?.Skin?.IndexOf("Flat", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Puts the kept drawings on the panels that SetBars has made again.
        /// </summary>
        private void PaintDrawObjects()
        {
            foreach (var drawing in _drawObjects)
                GetPanel(drawing.Panel)?.Objects.Add((IChartPanelObject)drawing.ChartObject);
        }

        /// <summary>
        /// The panel as an indicator's chart sees it: its bar colours and the price and time at a point.
        /// </summary>
        public IChartPanelManager CreateBarsBackColorManager(int panel)
        {
            return new ChartPanelManager(this, _chart, panel);
        }

        /// <summary>
        /// Moves the drawings of an owner to another panel (an oscillator's drawings to the panel made for it).
        /// </summary>
        private void MoveDrawObjects(IIndicatorStrategy owner, int panel)
        {
            foreach (var drawing in _drawObjects.Where(d => d.Owner == owner && d.Panel != panel))
            {
                GetPanel(drawing.Panel)?.Objects.Remove((IChartPanelObject)drawing.ChartObject);
                drawing.Panel = panel;
                GetPanel(panel)?.Objects.Add((IChartPanelObject)drawing.ChartObject);
            }
        }

        public bool RemoveDrawObject(IDrawObject drawing)
        {
            var drawObject = drawing as DrawObjectBase;
            if (drawObject == null || !_drawObjects.Remove(drawObject))
                return false;
            GetPanel(drawObject.Panel)?.Objects.Remove((IChartPanelObject)drawObject.ChartObject);
            _chart.Mark2Invalidate(true);
            return true;
        }

        public bool RemoveDrawObject(int id)
        {
            return RemoveDrawObject(_drawObjects.FirstOrDefault(d => d.Id == id));
        }

        public IEnumerable<IDrawObject> GetDrawObjects()
        {
            return _drawObjects.ToList();
        }

        public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = new ChartTrendLine(startX, startY, endX, endY);
            var pen = CreatePen(color, dashStyle, width);
            line.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, autoScale, line, new TrendLineDrawObject { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen });
        }

        public ITrendLine AddDrawingTrendLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingTrendLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        /// <summary>
        /// A trend line carried on past both its points to the chart's edges.
        /// </summary>
        public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = (TrendLineDrawObject)AddDrawingTrendLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, showOnTop);
            line.ChartObj.ExtendXBegin = line.ChartObj.ExtendXEnd = true;
            return line;
        }

        public ITrendLine AddDrawingExtendedLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingExtendedLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var ray = new ChartRay(anchor1X, anchor1Y, anchor2X, anchor2Y);
            var pen = CreatePen(color, dashStyle, width);
            ray.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, autoScale, ray, new RayDrawing { X1 = anchor1X, Y1 = anchor1Y, X2 = anchor2X, Y2 = anchor2Y, Pen = pen });
        }

        public IRay AddDrawingRay(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingRay(panel, owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, color, dashStyle, width, false);
        }

        public IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = new ChartArrowLine(startX, startY, endX, endY);
            var pen = CreatePen(color, dashStyle, width);
            line.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, autoScale, (ChartTrendLine)line, new ArrowLineDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen });
        }

        public IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingArrowLine(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false);
        }

        public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = new ChartHorizontalLine(y);
            var pen = CreatePen(color, dashStyle, width);
            line.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, autoScale, line, new HorizontalLineDrawing { Y = y, Pen = pen });
        }

        public IHorizontalLine AddDrawingHorizontalLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, double y, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingHorizontalLine(panel, owner, tag, autoScale, y, color, dashStyle, width, false);
        }

        public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = new ChartVerticalLine(x);
            var pen = CreatePen(color, dashStyle, width);
            line.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, false, line, new VerticalLineDrawing { X = x, Pen = pen });
        }

        public IVerticalLine AddDrawingVerticalLine(int panel, IIndicatorStrategy owner, string tag, DateTime x, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingVerticalLine(panel, owner, tag, x, color, dashStyle, width, false);
        }

        public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
        {
            return AddOutlined(panel, owner, tag, autoScale, new ChartEllipse(startX, startY, endX, endY), color, areaColor, pen => new EllipseDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen, Color = areaColor });
        }

        public IEllipse AddDrawingEllipse(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
        {
            return AddDrawingEllipse(panel, owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

        public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor, bool showOnTop)
        {
            var label = new ChartLabel(x, y, text, yPixelOffset, alignment, hAlign, vAlign);
            label.AddTag(new TagTextAppearance(font)
            {
                Text = new SolidBrush(textColor),
                Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor),
                Fill = areaColor.IsEmpty ? null : new SolidBrush(areaColor)
            });
            var drawing = new LabelDrawObject
            {
                X = x, Y = y, YpixelOffset = yPixelOffset, TextColor = textColor, Font = font, Alignment = alignment,
                HorizontalAlign = hAlign, VerticalAlign = vAlign, Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor), FillColor = areaColor
            };
            ((IText)drawing).Text = text;
            return AddDrawObject(panel, owner, tag, autoScale, label, drawing);
        }

        public IText AddDrawingText(int panel, IIndicatorStrategy owner, string tag, bool autoScale, string text, DateTime x, double y, int yPixelOffset, Color textColor, Font font, StringAlignment alignment, HorizontalAlignment hAlign, VerticalAlignment vAlign, Color outlineColor, Color areaColor)
        {
            return AddDrawingText(panel, owner, tag, autoScale, text, x, y, yPixelOffset, textColor, font, alignment, hAlign, vAlign, outlineColor, areaColor, false);
        }

        public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor, bool showOnTop)
        {
            var label = new DockedChartText(text, textPosition);
            label.AddTag(new TagTextAppearance(font)
            {
                Text = new SolidBrush(textColor),
                Outline = outlineColor.IsEmpty ? null : new Pen(outlineColor),
                Fill = areaColor.IsEmpty ? null : new SolidBrush(areaColor)
            });
            return AddDrawObject(panel, owner, tag, false, label, new FixedTextDrawObject
            {
                Position = textPosition, SText = text, TextColor = textColor, Font = font, Color = areaColor,
                Pen = outlineColor.IsEmpty ? null : new Pen(outlineColor)
            });
        }

        public ITextFixed AddDrawingTextFixed(int panel, IIndicatorStrategy owner, string tag, string text, TextPosition textPosition, Color textColor, Font font, Color outlineColor, Color areaColor)
        {
            return AddDrawingTextFixed(panel, owner, tag, text, textPosition, textColor, font, outlineColor, areaColor, false);
        }

        public IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            var signal = new ChartSignal(x, y, ChartSignalType.ArrowUp) { Color = color };
            if (size.HasValue)
                signal.Size = (int)Math.Round(size.Value);
            return AddDrawObject(panel, owner, tag, autoScale, signal, new ArrowUpSignalDrawing { X = x, Y = y, Color = color, Size = size });
        }

        public IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
        {
            return AddDrawingArrowUp(panel, owner, tag, autoScale, x, y, color, size, false);
        }

        public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            var triangle = new ChartTriangleUp(x, y);
            triangle.AddTag(new TagDrawingProperties(new SolidBrush(color)));
            return AddDrawObject(panel, owner, tag, autoScale, triangle, new TriangleUpDrawObject { X = x, Y = y, Color = color });
        }

        public ITriangleUp AddDrawingTriangleUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDrawingTriangleUp(panel, owner, tag, autoScale, x, y, color, false);
        }

        public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            var triangle = new ChartTriangleDown(x, y);
            triangle.AddTag(new TagDrawingProperties(new SolidBrush(color)));
            return AddDrawObject(panel, owner, tag, autoScale, triangle, new TriangleDownDrawObject { X = x, Y = y, Color = color });
        }

        public ITriangleDown AddDrawingTriangleDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDrawingTriangleDown(panel, owner, tag, autoScale, x, y, color, false);
        }

        public IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            var signal = new ChartSignal(x, y, ChartSignalType.ArrowDown) { Color = color };
            if (size.HasValue)
                signal.Size = (int)Math.Round(size.Value);
            return AddDrawObject(panel, owner, tag, autoScale, signal, new ArrowDownSignalDrawing { X = x, Y = y, Color = color, Size = size });
        }

        public IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size)
        {
            return AddDrawingArrowDown(panel, owner, tag, autoScale, x, y, color, size, false);
        }

        public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2, bool showOnTop)
        {
            return AddDrawObject(panel, owner, tag, autoScale, new ChartGannFan(x1, y1, x2, y2), new GannFanDrawing { X1 = x1, Y1 = y1, X2 = x2, Y2 = y2 });
        }

        public IGannFan AddDrawingGannFan(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double y1, DateTime x2, double y2)
        {
            return AddDrawingGannFan(panel, owner, tag, autoScale, x1, y1, x2, y2, false);
        }
        public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return AddFilled(panel, owner, tag, autoScale, new ChartDot(x, y), color, new DotDrawing { X = x, Y = y, Color = color });
        }

        public IDot AddDrawingDot(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDrawingDot(panel, owner, tag, autoScale, x, y, color, false);
        }

        public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return AddFilled(panel, owner, tag, autoScale, new ChartSquare(x, y), color, new SquareDrawObject { X = x, Y = y, Color = color });
        }

        public ISquare AddDrawingSquare(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDrawingSquare(panel, owner, tag, autoScale, x, y, color, false);
        }

        public IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, bool showOnTop)
        {
            return AddFilled(panel, owner, tag, autoScale, new ChartDiamond(x, y), color, new DiamondDrawing { X = x, Y = y, Color = color });
        }

        public IDiamond AddDrawingDiamond(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color)
        {
            return AddDrawingDiamond(panel, owner, tag, autoScale, x, y, color, false);
        }

        public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor, bool showOnTop)
        {
            return AddOutlined(panel, owner, tag, autoScale, new ChartRectangle(startX, startY, endX, endY), color, areaColor, pen => new RectangleDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen, Color = areaColor });
        }

        public IRectangle AddDrawingRectangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, Color areaColor)
        {
            return AddDrawingRectangle(panel, owner, tag, autoScale, startX, startY, endX, endY, color, areaColor, false);
        }

        public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor, bool showOnTop)
        {
            return AddOutlined(panel, owner, tag, autoScale, new ChartTriangle(anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y), color, areaColor, pen => new TriangleDrawObject { X1 = anchor1X, Y1 = anchor1Y, X2 = anchor2X, Y2 = anchor2Y, X3 = anchor3X, Y3 = anchor3Y, pen = pen, Color = areaColor });
        }

        public ITriangle AddDrawingTriangle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1X, double anchor1Y, DateTime anchor2X, double anchor2Y, DateTime anchor3X, double anchor3Y, Color color, Color areaColor)
        {
            return AddDrawingTriangle(panel, owner, tag, autoScale, anchor1X, anchor1Y, anchor2X, anchor2Y, anchor3X, anchor3Y, color, areaColor, false);
        }

        public IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var pen = CreatePen(color, dashStyle, width);
            var pitchfork = new ChartAndrewsPitchfork(x1, anchor1Y, x2, anchor2Y, x3, anchor3Y) { Pen = pen };
            return AddDrawObject(panel, owner, tag, autoScale, pitchfork, new AndrewsPitchforkDrawObject { X1 = x1, Y1 = anchor1Y, X2 = x2, Y2 = anchor2Y, X3 = x3, Y3 = anchor3Y, pen = pen });
        }

        public IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width)
        {
            return AddDrawingAndrewsPitchfork(panel, owner, tag, autoScale, x1, anchor1Y, x2, anchor2Y, x3, anchor3Y, color, dashStyle, width, false);
        }

        /// <summary>
        /// 135's arc runs from its first point over its second, the top of the arc. Without a middle point (its
        /// markers default(DateTime) and double.NegativeInfinity) the end point is that top; else the middle is.
        /// </summary>
        public IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop, DateTime middleX = default(DateTime), double middleY = double.NegativeInfinity)
        {
            bool middle = middleX != default(DateTime) && !double.IsNegativeInfinity(middleY);
            var pen = CreatePen(color, dashStyle, width);
            var arc = new ChartArc(startX, startY, middle ? middleX : endX, middle ? middleY : endY) { Pen = pen };
            return AddDrawObject(panel, owner, tag, autoScale, arc, new ArcDrawObject { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen });
        }

        public IArc AddDrawingArc(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, DateTime middleX = default(DateTime), double middleY = double.NegativeInfinity)
        {
            return AddDrawingArc(panel, owner, tag, autoScale, startX, startY, endX, endY, color, dashStyle, width, false, middleX, middleY);
        }

        /// <summary>
        /// 135's channel takes a third point for its parallel: the high or low, between the two times, that lies
        /// furthest from the line through the two anchors (the first anchor before the bars come).
        /// </summary>
        public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, bool showOnTop)
        {
            DateTime x3 = anchor1Time;
            double y3 = anchor1Y, furthest = 0;
            var data = _chart.MasterDataChart;
            for (int i = 0; data != null && i < data.Count; i++)
            {
                if (!(data.Get(i) is CandleBar bar) || bar.Date < anchor1Time == bar.Date < anchor2Time && bar.Date != anchor1Time && bar.Date != anchor2Time)
                    continue;
                double line = anchor2Time == anchor1Time ? anchor1Y : anchor1Y + (anchor2Y - anchor1Y) * (bar.Date - anchor1Time).TotalSeconds / (anchor2Time - anchor1Time).TotalSeconds;
                foreach (double price in new[] { bar.High, bar.Low })
                    if (Math.Abs(price - line) > furthest)
                    {
                        furthest = Math.Abs(price - line);
                        x3 = bar.Date;
                        y3 = price;
                    }
            }
            var channel = new ChartTrendChannel(anchor1Time, anchor1Y, anchor2Time, anchor2Y, x3, y3);
            return AddDrawObject(panel, owner, tag, autoScale, channel, new TrendChannelDrawObject { X1 = anchor1Time, X2 = anchor2Time, Pen = channel.Pen });
        }

        public ITrendChannel AddDrawingTrendChannel(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y)
        {
            return AddDrawingTrendChannel(panel, owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, false);
        }

        public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
        {
            var fibonacci = new ChartFibonacciRetracements(startX, startY, endX, endY);
            return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciRetracementDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = fibonacci.Pen });
        }

        public IFibonacciRetracements AddDrawingFibonacciRetracements(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddDrawingFibonacciRetracements(panel, owner, tag, autoScale, startX, startY, endX, endY, false);
        }

        public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y, bool showOnTop)
        {
            var fibonacci = new ChartFibonacciProjections(anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y);
            return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciProjectionsDrawing { X1 = anchor1Time, Y1 = anchor1Y, X2 = anchor2Time, Y2 = anchor2Y, X3 = anchor3Time, Y3 = anchor3Y, Pen = fibonacci.Pen });
        }

        public IFibonacciProjections AddDrawingFibonacciProjections(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime anchor1Time, double anchor1Y, DateTime anchor2Time, double anchor2Y, DateTime anchor3Time, double anchor3Y)
        {
            return AddDrawingFibonacciProjections(panel, owner, tag, autoScale, anchor1Time, anchor1Y, anchor2Time, anchor2Y, anchor3Time, anchor3Y, false);
        }

        public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY, bool showOnTop)
        {
            var fibonacci = new ChartFibonacciTimeZones(startX, startY, endX, endY);
            return AddDrawObject(panel, owner, tag, false, fibonacci, new FibonacciTimeZonesDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = fibonacci.Pen });
        }

        public IFibonacciTimeExtensions AddDrawingFibonacciTimeExtensions(int panel, IIndicatorStrategy owner, string tag, DateTime startX, double startY, DateTime endX, double endY)
        {
            return AddDrawingFibonacciTimeExtensions(panel, owner, tag, startX, startY, endX, endY, false);
        }
        public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY, bool showOnTop)
        {
            var fibonacci = new ChartFibonacciArcs(startX, startY, endTime, endY);
            return AddDrawObject(panel, owner, tag, autoScale, fibonacci, new FibonacciCircleDrawing { X1 = startX, Y1 = startY, X2 = endTime, Y2 = endY, Pen = fibonacci.Pen });
        }

        public IFibonacciCircle AddDrawingFibonacciCircle(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endTime, double endY)
        {
            return AddDrawingFibonacciCircle(panel, owner, tag, autoScale, startX, startY, endTime, endY, false);
        }
        public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor, bool showOnTop)
        {
            var pen = outlineColor.IsEmpty ? null : new Pen(outlineColor);
            var region = new RegionBorderPanelObject(border1, border2, pen, areaColor.IsEmpty ? null : new SolidBrush(areaColor));
            return AddDrawObject(panel, owner, tag, false, region, new RegionDrawObject { Pen = pen, Color = areaColor });
        }

        public IRegion AddDrawingRegion(int panel, IIndicatorStrategy owner, string tag, IRegionBorder border1, IRegionBorder border2, Color outlineColor, Color areaColor)
        {
            return AddDrawingRegion(panel, owner, tag, border1, border2, outlineColor, areaColor, false);
        }
    }
}
