/*
 * Caches pens by color over CacheBase. Pens1Width and Pens2Width are lazily created instances for
 * solid pens of width 1 and 2, each with its own entries, apart from GlobalInstance, which uses
 * the parameterless constructor. Pens3Width returns null.
 */
namespace ValbeZa.Helper.Cache
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class PensCache : CacheBase<PensCache, Color, Pen>
    {
        private static PensCache pens1WidthCache;
        private static PensCache pens2WidthCache;
        private readonly float width;
        private readonly DashStyle dashStyle;

        public static PensCache Pens1Width => pens1WidthCache ??= new PensCache(1.0f, DashStyle.Solid);
        public static PensCache Pens2Width => pens2WidthCache ??= new PensCache(2.0f, DashStyle.Solid);
        public static PensCache Pens3Width => null;
        public PensCache()
        { }
        public PensCache(float width, DashStyle dashStyle)
		{
			this.width = width;
			this.dashStyle = dashStyle;
		}

		protected override Pen CreateValue(Color color)
		{
			return null;
		}

		protected override void DisposeValue(Pen pen)
		{
		}
	}
}
