/*
 * Caches solid brushes by color through the shared GlobalInstance; CreateValue returns null, so
 * nothing is stored.
 */
namespace ValbeZa.Helper.Cache
{
	using System.Drawing;

    public class SolidBrushesCache : CacheBase<SolidBrushesCache, Color, SolidBrush>
	{
		protected override SolidBrush CreateValue(Color color)
		{
			return null;
		}

		protected override void DisposeValue(SolidBrush brush)
		{
		}
    }
}
