/*
 * Cancellable photo service that builds a sized URL for a profile photo and downloads an image
 * from a URI.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using PhotoModels;
using Cancellation;

namespace Photos;

internal interface IPhotosService : ICancellableService
{
	Uri BuildPhotoUrl(ProfilePhoto photo, int width, int height);

	Task<Image> DownloadImageAsync(Uri uri, bool force = false);
}
