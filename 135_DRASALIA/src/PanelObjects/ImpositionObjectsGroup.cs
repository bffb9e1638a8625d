using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DRASALIA.PanelObjects;

public sealed class ImpositionObjectsGroup
{
    internal readonly List<IChartImpositionObject> Objects;
    private readonly double _strike;
    private int _leftBound;
    private bool _expanded;
    internal int LeftX { get; private set; }
    internal bool Expanded { get; set; }
    internal int Count => Objects.Count;
    /// <summary>
    /// Average throws InvalidOperationException when no object in the group is visible.
    /// </summary>
    private double AverageY
    {
        get
        {
            return Objects.Where((IChartImpositionObject x) => x.IsVisible).Average((IChartImpositionObject b) => b.Y);
        }
    }

    internal ImpositionObjectsGroup(double strike)
    {
        Objects = [];
        _leftBound = int.MaxValue;
        Expanded = true;
        _strike = strike;
    }

    /// <summary>
    /// Returns a Y for the label that does not fall inside any other member's Top..Bottom span,
    /// moving upward by height + 2 per clash.
    /// </summary>
    public double GetLocation(IChartImpositionObject bar, ChartPanel pnl, double height)
    {
        var id = bar.Top + bar.Id;
        // Count is at least 1 for registered groups, so this divides safely.
        var slot = (bar.Bottom + height) / Count / 2.0;
        var anchorY = 0.0;
#if UNRESOLVED_API // the objects' bar-indexed chart points and the series' bar count are another generation's
        if (bar.ChartPoints.Count == 0)
#endif
        {
            anchorY = bar.Y;
        }
#if UNRESOLVED_API
        else
        {
            // Uses the first chart point when it sits on the newest bar, otherwise the last
            // point's price.
            anchorY =
                pnl.CoordsCalc.CalcYByValue(bar.ChartPoints[0].Line == ChartSerie.BarsPeriodAdded - 1
                    ? bar.ChartPoints[0].Price
                    : bar.ChartPoints.Last().Price);
        }
#endif

        var y = anchorY + ((id - (slot * Count)) * slot);
        // Loops until no clash remains; it can only end if the upward steps eventually clear every
        // span.
        while (true)
        {
            var clashes = false;
            foreach (var obj in Objects.Where((IChartImpositionObject o) => o != bar))
            {
                // Tests the top, bottom and middle of the candidate label against each other
                // object.
                if ((y > obj.Top && y < obj.Bottom) ||
                    ((y + slot) > obj.Top && (y + slot) < obj.Bottom) ||
                    ((y + (slot / 2.0)) > obj.Top && (y + (slot / 2.0)) < obj.Bottom))
                {
                    clashes = true;
                    y -= height + 2.0;

                    break;
                }
            }

            if (clashes)
            {
                continue;
            }

            return y;
        }
    }

    public void UpdateLeftBound(int left = int.MaxValue)
    {
        if (Expanded)
        {
            _leftBound = Count == 1 ? Objects[0].Left : Objects.Min(o => o.Left);
            // An explicit left narrower than the members' minimum wins; int.MaxValue means "none
            // given".
            _leftBound = left < _leftBound && left != int.MaxValue ? left : _leftBound;
            // Expanded groups reserve one rectangle width per member plus a 4 px gap, collapsed
            // ones a single width.
            LeftX = _leftBound - (Config.MaxImpositionRectWidth * Count) - 4;
        }
        else
        {
            _leftBound = Count == 1 ? Objects[0].Left : Objects.Min(o => o.Left);
            LeftX = _leftBound - Config.MaxImpositionRectWidth - 4;
        }
    }
}
