/*
 * Pairs a required brand image with a Uri, both fixed at construction.
 */
using System;
using System.Drawing;

namespace ValbeZa.Plugins
{
	
	public class ConnectionStatusBrandDescription
	{
		private readonly Image _brandImage;
		private readonly Uri _uri;

		public ConnectionStatusBrandDescription(Image brandImage, Uri uri)
		{
			// Only the image is checked; a null uri is accepted and exposed as is.
			if (brandImage == null)
			{
				throw new ArgumentNullException("brandImage");
			}
			_brandImage = brandImage;
			_uri = uri;
		}

		public Image BrandImage
		{
			get { return _brandImage; }
		}

		public Uri Uri
		{
			get { return _uri; }
		}
	}
}
