/*
 * Declares a disposable attachment service that is also an API session; it loads a document
 * through a caller-supplied stream, either from a document handler core or from a URI, and uploads
 * a file model for a given upload context.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.General;

namespace AttachmentServices;

internal interface IAttachmentService : ApiSessions.IApiSession, IDisposable
{
    public Task LoadDocumentAsync(DocumentHandling.DocumentHandlerCore core, Stream stream);
    public Task LoadDocumentAsync(Uri uri, Stream stream);
    public Task<Uploads.AttachmentUploadResult> UploadAttachmentAsync(ZendaRiaAttachmentUploadContext context, FileModels.ZendaRiaFileBaseModel model);
}
