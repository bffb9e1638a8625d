using System.Drawing;

namespace ValbeZa.CommonResources
{
    /// <summary>
    /// The web tab's button images (the class keeps the name its designer file gives it): go back and forward, reload,
    /// add a favourite and show the favourites.
    /// </summary>
    public static class AlroniaTjADbKABJUMe8j9xlQ
    {
        public static Bitmap bPk6lYZEyxT5I1D4pxa => ImageResources.Img_General_play;

        public static Bitmap WPllYcieadaDLxQITCs => ImageResources.Img_General_Refresh;

        public static Bitmap jPVHy1plNO => ImageResources.Img_Save;

        public static Bitmap PyjIlXCBmb => ImageResources.Img_InstrumentList;
    }
}
