using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DRASALIA.Tags;

namespace DRASALIA
{
  public partial class DataChartBehavior
  {
    /// <summary>
    /// Behaviour of a series drawn beside a master series (a secondary or indicator series),
    /// which may hide the bars it does not show.
    /// </summary>
    public class Auxiliary : DataChartBehavior
    {
      public bool IsInvisibleBarsProcessing;
    }

    /// <summary>
    /// Price to the series' value space; the base behaviour leaves prices as they are.
    /// </summary>
    public virtual double PriceTransform(double price, int candleCount)
    {
      return price;
    }

    public virtual double PriceInvertedTransform(double price, int candleCount)
    {
      return -price;
    }

    public virtual double GetPriceItemOffset(int candleCount)
    {
      return 0;
    }

    /// <summary>
    /// Draws the visible bars of the series on the panel: candles for candle bars, in the
    /// up and down colours of the candle appearance tag, and plain ticks in the style of their
    /// tick appearance tag (a line through the values without one). A candle's own drawing properties
    /// (an indicator's per-bar colours) stand over the appearance: body, outline and the background behind it.
    /// </summary>
    protected void PaintBars(DataChart data, ChartPanel pnl, PaintEventArgs e)
    {
      MarketChart chart = pnl.master;
      if (chart == null || data.Count == 0)
        return;
      ProjectionX px = chart.Projection;
      TagCandleAppearance appr = Taggable.GetTag(new Taggable[] { data, pnl, chart.Defaults }, TagCandleAppearance.Default);
      object up = appr.CandleUp ?? new SolidBrush(ValbeZa.Helper.DefaultColors.Green);
      object down = appr.CandleDown ?? new SolidBrush(ValbeZa.Helper.DefaultColors.Red);
      Pen lineUp = appr.LineUp ?? new Pen(ValbeZa.Helper.DefaultColors.Green);
      // A series of plain values (an indicator's plot) is drawn with the pen of its drawing
      // properties.
      TagDrawingProperties plot = data.GetTag<TagDrawingProperties>();
      // Its style (bars from the zero line, dots, ...) is the tick appearance among its tags; without one, a line.
      TagTickAppearance look = ((System.Collections.IList)data.Tags).OfType<TagTickAppearance>().FirstOrDefault();
      int zero = Geometry.GetYByPrice(pnl, 0);
      Pen lineDown = appr.LineDown ?? new Pen(ValbeZa.Helper.DefaultColors.Red);
      double half = Math.Max(0.5, px.ColWidth * chart.CandleHalfWidthRatio);

      int first = Math.Max(0, (int)Math.Floor(px.StartViewCol) - 1);
      int last = Math.Min(data.Count - 1, (int)Math.Ceiling(px.StartViewCol + px.ShowCols));
      PointF? previous = null;
      for (int c = first; c <= last; c++)
      {
        TickBar bar = data.Get(c);
        float x0 = px.CoordForValue(c);
        var candle = bar as CandleBar;
        if (candle == null)
        {
          if (double.IsNaN(bar.Value))
          {
            previous = null;
            continue;
          }
          var p = new PointF(x0, Geometry.GetYByPrice(pnl, bar.Value));
          // A bar's own colour (an indicator's per-bar colour) comes with its drawing properties.
          Pen pen = bar.GetTag<TagDrawingProperties>()?.Pen ?? plot?.Pen ?? lineUp;
          if (look != null)
          {
            Pen seriesPen = look.Line;
            look.Line = pen;
            new Line(true, (int)px.CoordForValue(c - 1), (int)(previous?.Y ?? p.Y), (int)x0, (int)p.Y, look).Paint(e.Graphics, zero);
            look.Line = seriesPen;
          }
          else if (previous.HasValue)
            e.Graphics.DrawLine(pen, previous.Value, p);
          previous = p;
          continue;
        }
        bool rising = candle.Close >= candle.Open;
        // A candle's own colours (an indicator's bar, outline and background colours) come with its drawing properties.
        TagDrawingProperties own = candle.GetTag<TagDrawingProperties>();
        if (own?.BackColor != null)
          e.Graphics.FillRectangle(own.BackColor, x0 - (float)px.ColWidth / 2, pnl.AbsoluteTop, (float)px.ColWidth, pnl.AbsoluteHeight);
        Pen outline = own?.Pen ?? (rising ? lineUp : lineDown);
        CandlePainter.PaintCandle(e.Graphics, (int)Math.Round(x0 - half), (int)x0, (int)Math.Round(x0 + half),
          Geometry.GetYByPrice(pnl, candle.Open), Geometry.GetYByPrice(pnl, candle.High),
          Geometry.GetYByPrice(pnl, candle.Low), Geometry.GetYByPrice(pnl, candle.Close),
          own?.ForeColor ?? (rising ? up : down), outline, outline, own?.Pen ?? (appr.Unbordered ? null : appr.MiniCandleLine),
          appr.MinWidth);
      }
    }
  }
}
