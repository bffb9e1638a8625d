/*
 * Extension methods on Image whose shown bodies return null for any input.
 */
using System.Drawing;

namespace ValbeZa.Helper
{
    public static class ImagesExt
    {
        public static Icon ToIcon(this Image image)
        {
            return null;
        }

        public static Image ToGreyscale(this Image input)
        {
            return null;
        }
    }
}
