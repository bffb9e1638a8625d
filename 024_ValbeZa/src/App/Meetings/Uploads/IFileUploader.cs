using System;
using System.Threading.Tasks;
using aQr3wXb1DjYZ0hEdf25;

namespace App.Meetings.Uploads
{
    /// <summary>
    /// Uploads a single item per call; the uploader is disposable.
    /// </summary>
    internal interface IFileUploader : tkX5hhCcvxbXeFyMDd8.teu207C1rPJJ1reIY6V, IDisposable
    {
        Task UploadAsync(zQXv5gbLyjphWndZA8B upload);
    }
}
