using System;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.ZendaRia.ZendaRiaServices.Models;
using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// Provides information about a ZendaRia group document.
    /// </summary>
    public interface IZendaRiaDocument : IZendaRiaSharedData
    {
        /// <summary>
        /// Gets the mime type.
        /// </summary>
        string Mime { get; }

        /// <summary>
        /// Gets the mime type.
        /// </summary>
        ZendaRiaMimeType MimeType { get; set; }

        /// <summary>
        /// Gets the size in bytes of the document file.
        /// </summary>
        long Size { get; }


        /// <summary>
        /// Gets the source url of the document.
        /// </summary>
        Uri Source { get; }

        /// <summary>
        /// Gets the icon url for the document.
        /// </summary>
        Uri Icon { get; }

        /// <summary>
        /// Gets the document meta information.
        /// </summary>
        object Meta { get; }

        /// <summary>
        /// Gets the meta tags of the document (its colours and the entries shown beside it).
        /// </summary>
        System.Collections.Generic.IEnumerable<MetaTag> MetaTags { get; }

        /// <summary>
        /// Gets the posts.
        /// </summary>
        IZendaRiaSharedPostPlace[] Posts { get; }

        /// <summary>
        /// Gets the url of the post.
        /// </summary>
        Uri PostUrl { get; }

        /// <summary>
        /// Id of the post holding the document.
        /// </summary>
        long PostId { get; }

        /// <summary>
        /// Id of the entry of the document.
        /// </summary>
        long EntryId { get; }

        /// <summary>
        /// Returns the meta information as T; T needs a parameterless constructor.
        /// </summary>
        T GetMeta<T>() where T : class, new();

        /// <summary>
        /// Loads the document.
        /// </summary>
        /// <param name="core">Application core.</param>
        /// <param name="stream">Optional stream for a document pre-processing.</param>
        /// <returns>A task with a document.</returns>
        Task LoadDocumentAsync(ICore core, Stream stream);

        /// <summary>
        /// Returns the document source as raw bytes.
        /// </summary>
        Task<byte[]> GetSourceAsync(ICore core);

        /// <summary>
        /// Returns the document source as T.
        /// </summary>
        Task<T> GetSourceAsync<T>(ICore core);

        /// <summary>
        /// Marked obsolete; the overload without a serializer remains.
        /// </summary>
        [System.Obsolete]
        Task<T> GetSourceAsync<T>(ICore core, XmlSerializer serializer) where T : class, new();

        /// <summary>
        /// Sets the post place of the document.
        /// </summary>
        void SetPostIfNeed(IZendaRiaSharedPostPlace place);
    }
}
