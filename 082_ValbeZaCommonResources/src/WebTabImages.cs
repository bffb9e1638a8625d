using System.Drawing;

namespace ValbeZa.CommonResources
{
    /// <summary>
    /// The web tab's button images: go back and forward, reload,
    /// add a favourite and show the favourites.
    /// </summary>
    public static class WebTabImages
    {
        public static Bitmap GoBackAndForward => ImageResources.Img_General_play;

        public static Bitmap Refresh => ImageResources.Img_General_Refresh;

        public static Bitmap AddFavorite => ImageResources.Img_Save;

        public static Bitmap ViewFavorites => ImageResources.Img_InstrumentList;
    }
}
