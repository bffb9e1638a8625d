/*
 * Global cache of bitmaps by size over CacheBase; CreateValue returns null, so nothing gets
 * stored.
 */
namespace ValbeZa.Helper.Cache
{
	using System.Drawing;

    public sealed class BitmapCache : CacheBase<BitmapCache, Size, Bitmap>    
	{
		protected override Bitmap CreateValue(Size size)
		{
			return null;
		}

		protected override void DisposeValue(Bitmap brush)
		{
		}
	}
}
