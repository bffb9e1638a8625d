/*
 * Paints a round volume tick centred vertically on zero: a half disc for partial ticks and a full
 * filled circle for complete ones. Complete ticks then record the current Level's upper point on
 * the up or down side and draw a line from that side's lower point to it. A newly added Level is
 * also linked to the key listed last before the addition.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DRASALIA.Tags;

public class TagTickAppearanceVolume : TagTickAppearance
{
    /// <summary>
    /// Typed as object, but painting uses it both as a Brush and as a SolidBrush for the outline
    /// colour.
    /// </summary>
    public object Fill;

    public TagTickAppearanceVolume()
    {
        Fill =  Brushes.LightGray;
    }

    public TagTickAppearanceVolume(object fill)
    {
        Fill = fill;
    }

    public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
    {
        Points.Clear();
        Points.Add(new Point(x1, x1));
        var flag = false;
        for (var index = 0; index + 1 < Points.Count; index += 2)
        {
            var num = zero - Points[index + 1].Y;
            var num2 = zero + Points[index + 1].Y;
            if ((num <= Points[index].Y || num >= Points[index + 1].Y) &&
                (num2 <= Points[index].Y || num2 >= Points[index + 1].Y) && !flag)
            {
                continue;
            }

            flag = true;
            Points[index] = new Point(Points[index].X, num);
            Points[index + 1] = new Point(Points[index + 1].X, num2);
        }

        if (isPartial)
        {
            // For partial ticks the box is x1 wide and 2*x1 tall with its top at zero - x1. Up
            // fills the left half (90° sweeping through 180°) and down fills the right half (-90°
            // through 0°).
            g.DrawArc(new Pen((Fill as SolidBrush).Color), x1, zero - x1, x1, x1 * 2, 0f, 360f);
            if (up)
            {
                g.FillPie(Fill as Brush, x1, zero - x1, x1, x1 * 2, 90f, 180f);
                return;
            }

            g.FillPie(Fill as Brush, x1, zero - x1, x1, x1 * 2, -90f, 180f);
            return;
        }

        // Example: x1=5 gives a 12x12 box at (4, zero - 6), which is centred on zero.
        g.DrawArc(new Pen((Fill as SolidBrush).Color), x1 - 1, zero - (x1 + 1), 2 * (x1 + 1), 2 * (x1 + 1), 0f, 360f);
        g.FillEllipse(Fill as Brush, x1 - 1, zero - (x1 + 1), 2 * (x1 + 1), 2 * (x1 + 1));
        // Both up-side dictionaries must be non-empty before any line is joined, even for down
        // ticks.
        if (flag || Up_Down.Count < 1 || Up_Up.Count < 1)
        {
            return;
        }

        var key = "";
        Level level = null;
        if (up)
        {
            if (!Up_Up.ContainsKey(Level))
            {
                // Takes the key listed last in Up_Up before the new Level is added; the line at
                // the end of this method joins that Level to the new one.
                key = Up_Up.Keys.ToList<string>()[Up_Up.Count - 1];
                level = Up_Up[key];
                Up_Up.Add(Level, new Level(x2, y2 + 3));
            }
            else
            {
                // For an existing entry, level aliases the object being moved, and key stays
                // empty, so no joining line is drawn.
                level = Up_Up[Level];
                Up_Up[Level].X = x2;
                Up_Up[Level].Y = y2 + 3;
            }

            g.DrawLine(Price_Pen, Up_Down[Level].X, Up_Down[Level].Y, Up_Up[Level].X, Up_Up[Level].Y);
        }
        else
        {
            if (!Down_Up.ContainsKey(Level))
            {
                // Down_Up can still be empty here, because the earlier check covers only the up
                // side.
                if (Down_Up.Count > 0)
                {
                    key = Down_Up.Keys.ToList<string>()[Down_Up.Count - 1];
                    level = Down_Up[key];
                }
                Down_Up.Add(Level, new Level(x2, y2 + 3));
            }
            else
            {
                level = Down_Up[Level];
                Down_Up[Level].X = x2;
                Down_Up[Level].Y = y2 + 3;
            }

            g.DrawLine(Price_Pen, Down_Down[Level].X, Down_Down[Level].Y, Down_Up[Level].X, Down_Up[Level].Y);
        }

        // Joins the previous Level's top to the new one on the same side.
        if (key != "")
        {
            g.DrawLine(Price_Pen, level.X, level.Y, up ? Up_Up[Level].X : Down_Up[Level].X, up ? Up_Up[Level].Y : Down_Up[Level].Y);
        }
    }
}
