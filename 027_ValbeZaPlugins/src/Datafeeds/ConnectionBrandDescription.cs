/*
 * Holds a connection's brand image, link and placement. The constructor stores the three values
 * and the read-only properties return them, so they cannot change after construction.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Datafeeds
{
    public class ConnectionBrandDescription
    {
        private readonly BrandLocation _loc;
        private readonly Image _image;
        private readonly Uri _uri;

        public BrandLocation Location
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _loc; }
        }

        public Image BrandImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _image; }
        }

        public Uri Uri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _uri; }
        }

        /// <summary>
        /// Arguments are stored without checks, so a null image or uri stays null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConnectionBrandDescription(Image brandImage, Uri uri, BrandLocation location)
        {
            _image = brandImage;
            _uri = uri;
            _loc = location;
        }
    }
}
