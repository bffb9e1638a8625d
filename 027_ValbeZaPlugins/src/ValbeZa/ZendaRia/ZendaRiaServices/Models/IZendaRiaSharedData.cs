using System;
using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models
{
    /// <summary>
    /// Adds post, owner, approval and hash details to the model identifier.
    /// </summary>
    public interface IZendaRiaSharedData : IZendaRiaModel
    {
        long PostId { get; }
        string Name { get; }
        IZendaRiaProfile Owner { get; }
        DateTime CreateTime { get; }
        bool IsApproved { get; }
        string Hash { get; }

        /// <summary>
        /// The document the data was shared with; null for data that came without one (a signal).
        /// </summary>
        IZendaRiaDocument Document { get; }

        /// <summary>
        /// The revision of the shared data; each update of the post's content raises it.
        /// </summary>
        int RevisionVersion { get; }

        /// <summary>
        /// The time (UTC) the data was shared.
        /// </summary>
        DateTime CreateTimestamp { get; }

        /// <summary>
        /// The name shown for the user who shared the data.
        /// </summary>
        string PublisherName { get; }

        /// <summary>
        /// The type of the shared data (a document's mime type, or a signal).
        /// </summary>
        ValbeZa.Plugins.ZendaRia.MimeTypes.ZendaRiaMimeType MimeType { get; }

        /// <summary>
        /// The address of the post holding the data.
        /// </summary>
        Uri PostUrl { get; }
    }
}
