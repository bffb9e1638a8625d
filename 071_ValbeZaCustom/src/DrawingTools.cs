using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.API;

namespace ValbeZa.Custom
{
    /// <summary>
    /// A line an indicator draws on its chart under a name; setting any property redraws it.
    /// </summary>
    public interface ILineDrawing
    {
        Color Color { get; set; }
        int Width { get; set; }
        DashStyle DashStyle { get; set; }
        /// <summary>How many bars the line spans from its start bar; 0 for no limit.</summary>
        int LifeSpan { get; set; }
        bool ExtendRight { get; set; }
        bool ExtendLeft { get; set; }
    }

    /// <summary>
    /// A horizontal line at a price.
    /// </summary>
    public interface IHLineDrawing : ILineDrawing
    {
        /// <summary>Whether the line starts at StartTimeBarIndex rather than across the chart.</summary>
        bool UseBarIndex { get; set; }
        int StartTimeBarIndex { get; set; }
    }

    /// <summary>
    /// A vertical line at a bar.
    /// </summary>
    public interface IVLineDrawing : ILineDrawing
    {
    }

    /// <summary>
    /// Draws named horizontal and vertical lines on an indicator's chart through the chart
    /// drawings of the API; drawing again under the same name replaces the line.
    /// </summary>
    public sealed class DrawingTools
    {
        private readonly IndicatorBase _indicator;

        public DrawingTools(IndicatorBase indicator)
        {
            _indicator = indicator;
        }

        public IHLineDrawing DrawHLine(string tag, double y)
        {
            LineDrawing line = new LineDrawing(_indicator, tag, y, -1);
            line.Draw();
            return line;
        }

        public IVLineDrawing DrawVLine(string tag, int barIndex)
        {
            LineDrawing line = new LineDrawing(_indicator, tag, double.NaN, barIndex);
            line.Draw();
            return line;
        }

        private sealed class LineDrawing : IHLineDrawing, IVLineDrawing
        {
            private readonly IndicatorBase _indicator;
            private readonly string _tag;
            private readonly double _y;
            private readonly int _barIndex;
            private Color _color = Color.Black;
            private int _width = 1;
            private DashStyle _dashStyle = DashStyle.Solid;
            private int _lifeSpan;
            private bool _extendRight;
            private bool _extendLeft;
            private bool _useBarIndex;
            private int _startTimeBarIndex;

            public LineDrawing(IndicatorBase indicator, string tag, double y, int barIndex)
            {
                _indicator = indicator;
                _tag = tag;
                _y = y;
                _barIndex = barIndex;
            }

            public Color Color { get { return _color; } set { _color = value; Draw(); } }
            public int Width { get { return _width; } set { _width = value; Draw(); } }
            public DashStyle DashStyle { get { return _dashStyle; } set { _dashStyle = value; Draw(); } }
            public int LifeSpan { get { return _lifeSpan; } set { _lifeSpan = value; Draw(); } }
            public bool ExtendRight { get { return _extendRight; } set { _extendRight = value; Draw(); } }
            public bool ExtendLeft { get { return _extendLeft; } set { _extendLeft = value; Draw(); } }
            public bool UseBarIndex { get { return _useBarIndex; } set { _useBarIndex = value; Draw(); } }
            public int StartTimeBarIndex { get { return _startTimeBarIndex; } set { _startTimeBarIndex = value; Draw(); } }

            public void Draw()
            {
                var bars = _indicator.Bars;
                if (bars == null || bars.Count == 0)
                    return;
                int last = bars.Count - 1;
                if (_barIndex >= 0)
                {
                    _indicator.AddChartVerticalLine(_tag, bars.GetTime(Math.Min(_barIndex, last)), _color, _dashStyle, _width);
                    return;
                }
                if (!_useBarIndex || _extendLeft)
                {
                    _indicator.AddChartHorizontalLine(_tag, false, _y, _color, _dashStyle, _width);
                    return;
                }
                int start = Math.Max(0, Math.Min(_startTimeBarIndex, last));
                int end = _lifeSpan > 0 ? Math.Min(start + _lifeSpan, last) : last;
                if (_extendRight)
                    _indicator.AddChartRay(_tag, false, bars.GetTime(start), _y, bars.GetTime(Math.Max(end, start)), _y, _color, _dashStyle, _width);
                else
                    _indicator.AddChartLine(_tag, false, bars.GetTime(start), _y, bars.GetTime(end), _y, _color, _dashStyle, _width);
            }
        }
    }
}
