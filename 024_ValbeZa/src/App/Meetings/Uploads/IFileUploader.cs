/*
 * Declares a disposable API client with one asynchronous upload method taking a request.
 */
using System;
using System.Threading.Tasks;
using FileUploadRequests;

namespace App.Meetings.Uploads
{
    internal interface IFileUploader : ApiClientBases.IApiClientBase, IDisposable
    {
        Task UploadAsync(FileUploadRequest upload);
    }
}
