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
    /// already has takes that one's place. A drawing stands above the bars and the indicators' plots, and above the
    /// drawings added before it; one shown on top (showOnTop) above all the others (CtlChart.BarsAndCoordinates.cs, z-order).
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

        private TDrawing AddDrawObject<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, TDrawing drawing, bool showOnTop = false)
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
            _zOrders[chartObject] = GetZOrder(showOnTop ? ZOrderLevel.Vip : ZOrderLevel.DrawingObjects);
            // Before the bars come the chart has no panel: SetBars puts the drawings on their panels then.
            AddPanelObject(chartObject, GetPanel(panel));
            _chart.Mark2Invalidate(true);
            return drawing;
        }

        /// <summary>
        /// A shape outlined in the colour and filled with the area colour (none when empty).
        /// </summary>
        private TDrawing AddOutlined<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, Color color, Color areaColor, Func<Pen, TDrawing> drawing, bool showOnTop = false)
            where TDrawing : DrawObjectBase<TChartObj>
            where TChartObj : Taggable, IChartPanelObject
        {
            var pen = new Pen(color);
            chartObject.AddTag(new TagDrawingProperties(pen, areaColor.IsEmpty ? null : new SolidBrush(areaColor)));
            return AddDrawObject(panel, owner, tag, autoScale, chartObject, drawing(pen), showOnTop);
        }

        /// <summary>
        /// A marker filled with the colour.
        /// </summary>
        private TDrawing AddFilled<TDrawing, TChartObj>(int panel, IIndicatorStrategy owner, string tag, bool autoScale, TChartObj chartObject, Color color, TDrawing drawing, bool showOnTop = false)
            where TDrawing : DrawObjectBase<TChartObj>
            where TChartObj : ChartDrawingOne
        {
            chartObject.AddTag(new TagDrawingProperties(new SolidBrush(color)));
            return AddDrawObject(panel, owner, tag, autoScale, chartObject, drawing, showOnTop);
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

            /// <summary>
            /// The chart manager, whose trading-pad templates the pad presenter restores.
            /// </summary>
            public IChartManager ChartManager => _core?.ChartManager;
        }

        /// <summary>
        /// Puts the kept drawings on the panels that SetBars has made again.
        /// </summary>
        private void PaintDrawObjects()
        {
            foreach (var drawing in _drawObjects)
                AddPanelObject((IChartPanelObject)drawing.ChartObject, GetPanel(drawing.Panel));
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
                AddPanelObject((IChartPanelObject)drawing.ChartObject, GetPanel(panel));
            }
        }

        public IArrowLine AddDrawingArrowLine(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime startX, double startY, DateTime endX, double endY, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var line = new ChartArrowLine(startX, startY, endX, endY);
            var pen = CreatePen(color, dashStyle, width);
            line.AddTag(new TagDrawingProperties(pen));
            return AddDrawObject(panel, owner, tag, autoScale, (ChartTrendLine)line, new ArrowLineDrawing { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen }, showOnTop);
        }

        public IArrowUp AddDrawingArrowUp(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            var signal = new ChartSignal(x, y, ChartSignalType.ArrowUp) { Color = color };
            if (size.HasValue)
                signal.Size = (int)Math.Round(size.Value);
            return AddDrawObject(panel, owner, tag, autoScale, signal, new ArrowUpSignalDrawing { X = x, Y = y, Color = color, Size = size }, showOnTop);
        }

        public IArrowDown AddDrawingArrowDown(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x, double y, Color color, double? size, bool showOnTop)
        {
            var signal = new ChartSignal(x, y, ChartSignalType.ArrowDown) { Color = color };
            if (size.HasValue)
                signal.Size = (int)Math.Round(size.Value);
            return AddDrawObject(panel, owner, tag, autoScale, signal, new ArrowDownSignalDrawing { X = x, Y = y, Color = color, Size = size }, showOnTop);
        }

        public IAndrewsPitchfork AddDrawingAndrewsPitchfork(int panel, IIndicatorStrategy owner, string tag, bool autoScale, DateTime x1, double anchor1Y, DateTime x2, double anchor2Y, DateTime x3, double anchor3Y, Color color, DashStyle dashStyle, int width, bool showOnTop)
        {
            var pen = CreatePen(color, dashStyle, width);
            var pitchfork = new ChartAndrewsPitchfork(x1, anchor1Y, x2, anchor2Y, x3, anchor3Y) { Pen = pen };
            return AddDrawObject(panel, owner, tag, autoScale, pitchfork, new AndrewsPitchforkDrawObject { X1 = x1, Y1 = anchor1Y, X2 = x2, Y2 = anchor2Y, X3 = x3, Y3 = anchor3Y, pen = pen }, showOnTop);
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
            return AddDrawObject(panel, owner, tag, autoScale, arc, new ArcDrawObject { X1 = startX, Y1 = startY, X2 = endX, Y2 = endY, Pen = pen }, showOnTop);
        }

    }
}
