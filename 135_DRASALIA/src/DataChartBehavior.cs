/*
 * Supplies overridable per-chart hooks whose base versions store nothing, together with a static
 * Default instance. It also defines Line, a pixel segment fixed at construction and painted
 * through its TagTickAppearance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
  /// <summary>
  /// Base hooks for storing and painting a chart's bar series. The storage members return zero,
  /// null or DateTime.MinValue, as the data chart keeps its own bars; painting draws the bars.
  /// </summary>
  public partial class DataChartBehavior
  {
    public static long StampCount;

    /// <summary>
    /// One static instance; anything using it shares its fields, including IsNonTimeBasedData and
    /// the line list.
    /// </summary>
    public static DataChartBehavior Default = new DataChartBehavior();
    
    public bool IsNonTimeBasedData = false;

    private readonly List<Line> _drawing =
      new List<Line>();

    /// <summary>
    /// Five milliseconds in ticks, which is 50,000, since one tick is 100 ns.
    /// </summary>
    private static readonly long MinIntervalTicks = TimeSpan.FromMilliseconds(5d).Ticks;

    public virtual int GetCount(DataChart data)
    {
      return 0;
    }

    public virtual long GetPeriod(DataChart data)
    {
      return 0;
    }

    public virtual int Add(DataChart data, TickBar bar)
    {
      return 0;
    }

    public virtual void EditLast(DataChart data, TickBar bar)
    {
    }

    public virtual double FindColByDate(DataChart data, DateTime dt)
    {
      return 0;
    }

    public virtual TickBar GetByCol(DataChart data, int c)
    {
      return null;
    }

    public virtual int GetColCount(DataChart data)
    {
      return 0;
    }

    public virtual TickBar Get(DataChart data, int r)
    {
      return null;
    }

    public virtual DateTime GetDate(DataChart data, int r)
    {
      return DateTime.MinValue;
    }

    public virtual void TagItems(DataChart data, int start, int count, object tag)
    {
    }

    public virtual void Truncate(DataChart data, int r)
    {
    }


    public virtual void Trim(DataChart data, int r)
    {
    }

    public virtual void Clear(DataChart data)
    {
    }

    public virtual void CalculateDataChartExtraParams(DataChart data, MarketChart chart)
    {}

    public virtual void Paint(DataChart data, ChartPanel pnl, PaintEventArgs e)
    {
      PaintBars(data, pnl, e);
    }

    public virtual void SetPeriod(DataChart dataChart, long value)
    {
    }
  }

  /// <summary>
  /// A segment fixed at construction, carrying an up/down flag and the appearance that decides how
  /// it is drawn.
  /// </summary>
  public class Line
  {
    public readonly bool Up;
    public readonly int X1;
    public readonly int Y1;
    public readonly int X2;
    public readonly int Y2;
    public readonly DRASALIA.Tags.TagTickAppearance Appearance;

    public Line(bool up, int x1, int y1, int x2, int y2, DRASALIA.Tags.TagTickAppearance appearance)
    {
      Up = up;
      X1 = x1;
      Y1 = y1;
      X2 = x2;
      Y2 = y2;
      Appearance = appearance;
    }

    public void Paint(Graphics g, int zero)
    {
      // Without an appearance nothing is drawn; zero is passed unchanged to the appearance.
      Appearance?.Paint(g, Up, false, X1, Y1, X2, Y2, zero);
    }
  }
}
