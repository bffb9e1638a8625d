using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.ZendaRia.ZendaRiaServices;
using ValbeZa.ZendaRia.ZendaRiaServices.Impl;

namespace Attachments
{
    /// <summary>
    /// The mime type of an attachment's content type, and back.
    /// </summary>
    internal static class ZendaRiaMimeTypeFactory
    {
        public static ZendaRiaMimeType CreateFrom(string type)
        {
            return type == null ? null : ZendaRiaMimeType.FromMime(type);
        }

        public static string GetMimeTypeValue(ZendaRiaMimeType mimeType)
        {
            return mimeType?.Value;
        }
    }

    /// <summary>
    /// Sends an attachment's file to the community service as the signed-in user.
    /// </summary>
    internal sealed class Uploader
    {
        internal static readonly Uploader uploader = new Uploader();

        public IRestRequest CreateRestRequest(Attachment attachment)
        {
            var request = new RestRequest("api/attachments", Method.POST);
            request.AddParameter("name", attachment.Name);
            request.AddParameter("type", attachment.Type ?? attachment.MimeType?.Value);
            return request;
        }

        /// <summary>
        /// A refusal throws the service's reason (ZendaRiaAuthServiceException when nobody is signed in).
        /// </summary>
        public async Task Upload(ICore core, IRestRequest request)
        {
            var authenticator = (ZendaRiaApiAuthenticator)core.ZendaRiaManager.ApiAuthenticator;
            if (authenticator.Token != null)
                request.AddHeader("Authorization", "Bearer " + authenticator.Token.AccessToken);
            var response = await new RestClient(authenticator.ServiceUri).ExecuteTaskAsync(request);
            if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created)
                return;
            var reason = (string)ZendaRiaApiAuthenticator.ParseBody(response.Content)?["message"] ?? response.ErrorMessage ?? response.StatusDescription;
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new ZendaRiaAuthServiceException(reason);
            throw new ZendaRiaServiceException(reason);
        }
    }

    internal static class RestRequestStreamExtensions
    {
        /// <summary>
        /// Adds the stream's content, from where it stands, as the request's file.
        /// </summary>
        public static IRestRequest AddStreamFile(this IRestRequest request, Stream stream, string fileName, string contentType)
        {
            var content = new MemoryStream();
            stream.CopyTo(content);
            return request.AddFile("file", content.ToArray(), fileName, contentType);
        }
    }
}
