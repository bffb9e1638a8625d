using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using RestSharp;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.General;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Post;

namespace ValbeZa.ZendaRia.Sharing
{
    /// <summary>
    /// A place of the community that posts are shared into: the public place, the user's own account, or one of
    /// the user's groups or webinars. A post's shared content and then its pictures are uploaded first (the pictures as
    /// PNG, in the post context), then the post is created with their ids.
    /// </summary>
    internal sealed class ZendaRiaSharingSource : ISharingSource
    {
        private readonly SharingManager _manager;

        public ZendaRiaSharingSource(SharingManager manager, SharingSourceType type, long id, string name)
        {
            _manager = manager;
            Type = type;
            Id = id;
            Name = name;
        }

        public SharingSourceType Type { get; }
        public long Id { get; }
        public string Name { get; }

        /// <summary>
        /// Only the user's own account is managed by the user.
        /// </summary>
        public Task<bool> CanManageAsync()
        {
            return Task.FromResult(Type == SharingSourceType.Account);
        }

        /// <summary>
        /// The public place is read by anyone; the others need a signed-in member.
        /// </summary>
        public Task<bool> CanReceiveFromAsync()
        {
            return Task.FromResult(Type == SharingSourceType.Public || _manager.IsSignedIn);
        }

        /// <summary>
        /// The public place takes posts only from a user allowed to share to public; the others from their members.
        /// </summary>
        public Task<bool> CanShareIntoAsync()
        {
            return Task.FromResult(Type == SharingSourceType.Public ? _manager.CanShareToPublic() : _manager.IsSignedIn);
        }

        /// <summary>
        /// The data shared into this source and kept by the sharing manager.
        /// </summary>
        public Task<IEnumerable<ISharedData>> GetSharedDataAsync()
        {
            return Task.FromResult<IEnumerable<ISharedData>>(_manager.SharedData.Where(d => d.Source == this).ToArray());
        }

        public ISharedData GetSharedDataForDocument(IZendaRiaDocument document)
        {
            return _manager.SharedData.FirstOrDefault(d => d.Source == this && d.PostId == document.PostId);
        }

        /// <summary>
        /// Uploads the post's shared content and each of its pictures, then creates the post in this source. The service's refusal (e.g. for a
        /// user who isn't signed in) is thrown as a ZendaRiaServiceException with its reason.
        /// </summary>
        /// <returns>The post's id.</returns>
        public async Task<long> SharePostAsync(ZendaRiaPostContent content)
        {
            var documents = new List<long>();
            foreach (var document in content.Documents ?? new List<ISharedContent>())
                documents.Add(await UploadDocumentAsync(document).ConfigureAwait(false));
            var photos = new List<long>();
            foreach (var photo in content.Photos ?? new List<Image>())
                photos.Add(await UploadPhotoAsync(photo, ZendaRiaAttachmentUploadContext.Post).ConfigureAwait(false));

            var post = new JObject
            {
                ["content"] = content.Content,
                ["photos"] = new JArray(photos),
                ["documents"] = new JArray(documents),
                ["privacy"] = (Type == SharingSourceType.Public ? ZendaRiaPostPrivacy.Public
                    : Type == SharingSourceType.Account ? ZendaRiaPostPrivacy.Protected : ZendaRiaPostPrivacy.Private).ToString().ToLowerInvariant()
            };
            if (Type == SharingSourceType.Group || Type == SharingSourceType.Webinar)
                post[Type == SharingSourceType.Group ? "group_id" : "webinar_id"] = Id;

            var request = new RestRequest("api/posts", Method.POST);
            request.AddParameter("application/json", post.ToString(), ParameterType.RequestBody);
            return (long)(await _manager.SendAsync(request).ConfigureAwait(false))["id"];
        }

        /// <summary>
        /// Uploads the shared content (a chart's analysis, a trading set-up) as its serialized file, under its name
        /// and mime type.
        /// </summary>
        private async Task<long> UploadDocumentAsync(ISharedContent document)
        {
            var request = new RestRequest("api/documents", Method.POST);
            request.AddParameter("context", ZendaRiaAttachmentUploadContext.Post.ToString().ToLowerInvariant());
            request.AddParameter("mime", document.MimeType.Name);
            request.AddFile("document", document.Serialize(_manager.Core), document.GetName() + ".json", "application/json");
            return (long)(await _manager.SendAsync(request).ConfigureAwait(false))["id"];
        }

        private async Task<long> UploadPhotoAsync(Image photo, ZendaRiaAttachmentUploadContext context)
        {
            using (var stream = new MemoryStream())
            {
                photo.Save(stream, ImageFormat.Png);
                var request = new RestRequest("api/photos", Method.POST);
                request.AddParameter("context", context.ToString().ToLowerInvariant());
                request.AddFile("photo", stream.ToArray(), "photo.png", "image/png");
                return (long)(await _manager.SendAsync(request).ConfigureAwait(false))["id"];
            }
        }

        public async Task<bool> IsPostExistAsync(long postId)
        {
            try
            {
                await _manager.SendAsync(new RestRequest("api/posts/" + postId, Method.GET)).ConfigureAwait(false);
                return true;
            }
            catch (ZendaRiaServices.ZendaRiaServiceException)
            {
                return false;
            }
        }

        public bool IsPostExists(long postId)
        {
            return Task.Run(() => IsPostExistAsync(postId)).Result;
        }

        // Nothing in the build shares documents or comments, nor moderates or retags shared data.
        public Task ShareDataAsync(ISharedContent content) => throw new NotSupportedException();
        public Task ShareCommentAsync(ZendaRiaPostContent content, long postId) => throw new NotSupportedException();
        public Task ApproveSharedDataAsync(ISharedData content) => throw new NotSupportedException();
        public Task RejectSharedDataAsync(ISharedData content) => throw new NotSupportedException();
        public Task UpdateSharedDataMetaAsync(long contentId, string keyName, object value) => throw new NotSupportedException();
    }
}
