using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
    /// <summary>
    /// A block docked at a corner of a panel (bar timer, last bar tracker, watermark, panel
    /// description); the panel's dock helper moves it by Offset to its place.
    /// </summary>
    public class ChartDockObject : Taggable, IChartPanelObject, KChartPanelDockPosition
    {
        public virtual DockPosition DockPosition { get; set; } = DockPosition.None;
        public string Label = string.Empty;
        public object Owner;
        public Rectangle Bounds;

        public int DistanceX { get; set; }
        public int DistanceY { get; set; }

        public int Width => Bounds.Width;
        public int Height => Bounds.Height;

        public void Offset(int x, int y)
        {
            Bounds.Location = new Point(x, y);
        }

        public virtual Type ObjectType => GetType();

        public virtual void PrepareObject2Draw(ChartPanel panel)
        {
            Size size = TextRenderer.MeasureText(Label, Fonts.ChartFont);
            Bounds.Size = size;
        }

        public virtual void Paint(ChartPanel pnl, PaintEventArgs e)
        {
        }

        public virtual bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
            return Bounds.Contains(x, y);
        }

        public virtual void OnSelect(bool selected, ChartPanel pnl)
        {
        }

        public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
            return null;
        }

        public virtual void Sync(IChartPanelObject sourceObject)
        {
            var o = sourceObject as ChartDockObject;
            if (o == null)
                return;
            DockPosition = o.DockPosition;
            DistanceX = o.DistanceX;
            DistanceY = o.DistanceY;
        }
    }

    /// <summary>
    /// A dock object's own place when it is docked at DockPosition.Custom.
    /// </summary>
    public interface KChartPanelDockPosition
    {
        int DistanceX { get; }
        int DistanceY { get; }
    }

    /// <summary>
    /// What the panel asks of its objects beyond painting: dock objects answer with their dock
    /// place, label and owner; other objects are not docked, and a drawing's owner is its panel.
    /// </summary>
    public static class ChartPanelObjectExtensions
    {
        public static DockPosition DockPosition(this IChartPanelObject o)
        {
            return (o as ChartDockObject)?.DockPosition ?? DRASALIA.DockPosition.None;
        }

        public static string Label(this IChartPanelObject o)
        {
            return (o as ChartDockObject)?.Label ?? string.Empty;
        }

        public static object Owner(this IChartPanelObject o)
        {
            return (o as ChartDockObject)?.Owner ?? (o as ChartDrawing)?.Panel ?? (o as ChartDrawingOne)?.Panel ?? (o as ChartFreeHand)?.Panel ?? (o as ChartElliottWave)?.Panel ?? (o as ChartPriceAlert)?.Panel
                ?? ((o as ChartPriceMarker)?.Owner as IChartPanelObject)?.Owner();
        }

        /// <summary>
        /// A mirror of an object on another chart takes no mouse hits.
        /// </summary>
        public static bool IsSlaveMirror(this IChartPanelObject o)
        {
            return o is ChartJunctionObject j && j.IsMirror;
        }

        public static void PrepareObject2Draw(this IChartPanelObject o, ChartPanel panel)
        {
            (o as ChartDockObject)?.PrepareObject2Draw(panel);
        }

        /// <summary>
        /// The object's bounds in panel pixels.
        /// </summary>
        public static RectangleF GetRectangle(this IChartPanelObject o, ChartPanel panel)
        {
            if (o is ChartDockObject d)
                return d.Bounds;
            ProjectionRectangle r = o.GetBounds(panel);
            if (r == null)
                return RectangleF.Empty;
            float top = Geometry.GetYByPrice(panel, Math.Max(r.Top, r.Bottom)), bottom = Geometry.GetYByPrice(panel, Math.Min(r.Top, r.Bottom));
            float left = panel.master.Projection.CoordForValue((float)r.Left), right = panel.master.Projection.CoordForValue((float)r.Right);
            return RectangleF.FromLTRB(left, top, right, bottom);
        }
    }

    /// <summary>
    /// An object that joins a panel's price axis (an order's label), with the panel it joins.
    /// </summary>
    public abstract class ChartJunctionObject : Taggable, IChartPanelObject
    {
        public ChartPanel Panel;
        public bool IsMirror;

        public virtual Type ObjectType => GetType();
        public abstract void Paint(ChartPanel pnl, PaintEventArgs e);
        public abstract bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop);
        public virtual void OnSelect(bool selected, ChartPanel pnl) { }
        public virtual ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false) => null;
        public virtual void Sync(IChartPanelObject sourceObject) { }
    }
}
