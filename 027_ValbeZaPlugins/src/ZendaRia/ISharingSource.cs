/*
 * A place that data is shared to or received from, typed as group, account, webinar or public. It
 * offers async permission checks, methods to share content, posts and comments, and methods to
 * approve, reject or update shared data.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    public interface ISharingSource
    {
        SharingSourceType Type { get; }
        long Id { get; }
        string Name { get; }

        Task<bool> CanManageAsync();

        Task<bool> CanReceiveFromAsync();

        Task<bool> CanShareIntoAsync();

        Task<IEnumerable<ISharedData>> GetSharedDataAsync();
        /// <summary>
        /// Maps one document to its shared data without awaiting.
        /// </summary>
        ISharedData GetSharedDataForDocument(IZendaRiaDocument document);

        Task ShareDataAsync(ISharedContent content);

        /// <summary>
        /// Shares the post.
        /// </summary>
        /// <param name="content">The data to share.</param>
        /// <returns>Post ID.</returns>
        Task<long> SharePostAsync(ZendaRiaPostContent content);

        Task<bool> IsPostExistAsync(long postId);
        bool IsPostExists(long postId);
        /// <summary>
        /// The comment is attached to the existing post given by its id.
        /// </summary>
        Task ShareCommentAsync(ZendaRiaPostContent content, long postId);

        Task ApproveSharedDataAsync(ISharedData content);

        Task RejectSharedDataAsync(ISharedData content);

        Task UpdateSharedDataMetaAsync(long contentId, string keyName, object value);
    }
}
