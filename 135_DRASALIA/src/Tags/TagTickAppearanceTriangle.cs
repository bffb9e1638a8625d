/*
 * Paints a small filled triangle tick. Direction picks the anchor point and up flips the triangle
 * vertically. Price_Pen draws the outline spokes. Complete ticks also link level points stored per
 * Level in the inherited Up_ and Down_ dictionaries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA.Tags;

public class TagTickAppearanceTriangle : TagTickAppearance
{
    public enum TriangleDirection
    {
        Down,
        Up,
        Left,
        Right
    }

    public Brush Fill;
    public TriangleDirection Direction;

    public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
    {
        // Convert.ToInt32 rounds 3.5 to 4 and -3.5 to -4, so for an anchor at (10,20) with up true
        // the apex is (10,16) and the base corners are (6,24) and (14,24).
        var sign = up ? 1 : -1;
        var point = Direction switch
        {
            TriangleDirection.Down => new Point(x1 + 1, x1),
            TriangleDirection.Up => new Point(x1 + 1, -x1),
            TriangleDirection.Left => new Point(-(x1 + 1), 0),
            _ => new Point(x1 + 1, 0)
        };
        var point2 = new Point(point.X, point.Y - Convert.ToInt32(sign * 4));
        var point3 = new Point(point.X - Convert.ToInt32((double)sign * 3.5), point.Y + Convert.ToInt32((double)sign * 3.5));
        var point4 = new Point(point.X + Convert.ToInt32((double)sign * 3.5), point.Y + Convert.ToInt32((double)sign * 3.5));
        g.FillPolygon(Fill, [point2, point3, point4]);
        var x = point.X;
        var y = point2.Y + 3;
        var point5 = new Point(x, y);
        // Partial ticks draw their spokes to a point 3 px below the apex for up ticks; complete
        // ticks draw them to the anchor.
        if (isPartial)
        {
            g.DrawLine(Price_Pen, point4, point5);
            g.DrawLine(Price_Pen, point3, point5);
            g.DrawLine(Price_Pen, point2, point5);
        }
        else
        {
            g.DrawLine(Price_Pen, point4, point);
            g.DrawLine(Price_Pen, point3, point);
            g.DrawLine(Price_Pen, point2, point);
            Level levelDown;
            Level levelUp;
            if (up)
            {
                // The up-level point is stored only the first time a Level is seen, at (x2, y2 +
                // 4*sign). Up_Down, and Down_Down below, must already hold Level, or their
                // indexers throw KeyNotFoundException.
                if (!Up_Up.ContainsKey(Level))
                {
                    Up_Up.Add(Level, new Level(x2, y2 + Convert.ToInt32(sign * 4)));
                }

                levelDown = Up_Down[Level];
                levelUp = Up_Up[Level];
            }
            else
            {
                if (!Down_Up.ContainsKey(Level))
                {
                    Down_Up.Add(Level, new Level(x2, y2 + Convert.ToInt32(sign * 4)));
                }

                levelDown = Down_Down[Level];
                levelUp = Down_Up[Level];
            }

            g.DrawLine(Price_Pen, point5, point);
            // Joins this Level's lower and upper stored points.
            g.DrawLine(Price_Pen, levelDown.X, levelDown.Y, levelUp.X, levelUp.Y);
        }
    }
}
