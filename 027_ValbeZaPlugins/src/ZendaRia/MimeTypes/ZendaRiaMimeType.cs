using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValbeZa.Plugins.ZendaRia.MimeTypes
{
    /// <summary>
    /// Mime files for ZendaRia
    /// </summary>
    public class ZendaRiaMimeType
    {
        /// <summary>
        /// Shared registry filled by the static constructor; lookups return the first match in
        /// registration order.
        /// </summary>
        private static readonly List<ZendaRiaMimeType> _allMimeTypes = new List<ZendaRiaMimeType>();
        private readonly IEnumerable<string> _mimes;
        private readonly IEnumerable<string> _extensions;
        private AttachmentType _attachmentType;
        static ZendaRiaMimeType()
        {
            // The chart type is registered first but has no mimes or extensions, so FromMime and
            // FromExtension never return it.
            RegisterMimeType(new ZendaRiaMimeValbeZaType());
            // One type may cover several extensions; its Name is the first mime.
            RegisterMimeType(new ZendaRiaMimeType("image/jpeg", new[] {".jpeg", ".jpg"}) { AttachmentType = AttachmentType.Image });
            RegisterMimeType(new ZendaRiaMimeType("image/png", ".png") { AttachmentType = AttachmentType.Image });
            RegisterMimeType(new ZendaRiaMimeType("image/gif", ".gif") { AttachmentType = AttachmentType.Image });
            RegisterMimeType(new ZendaRiaMimeType("image/bmp", ".bmp") { AttachmentType = AttachmentType.Image });
            RegisterMimeType(new ZendaRiaMimeType("video/x-flv", ".flv") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/mp4", ".mp4") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("application/x-mpegURL", ".m3u8") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/MP2T", ".ts") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/3gpp", ".3gp") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/quicktimep", ".mov") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/x-msvideo", ".avi") { AttachmentType = AttachmentType.Video });
            RegisterMimeType(new ZendaRiaMimeType("video/x-ms-wmv", ".wmv") { AttachmentType = AttachmentType.Video });
            // Entries without an initializer keep the default AttachmentType value.
            RegisterMimeType(new ZendaRiaMimeType("application/pdf", ".pdf") );
            RegisterMimeType(new ZendaRiaMimeType("application/vnd.openxmlformats-officedocument.wordprocessingml.document", ".docx"));
            RegisterMimeType(new ZendaRiaMimeType("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", ".xlsx"));
            RegisterMimeType(new ZendaRiaMimeType("application/vnd.openxmlformats-officedocument.presentationml.presentation", ".pptx"));
            RegisterMimeType(new ZendaRiaMimeType("application/zip", ".zip"));
            RegisterMimeType(new ZendaRiaMimeType("application/x-rar-compressed", ".rar"));
            RegisterMimeType(new ZendaRiaMimeType("application/x-7z-compressed", ".7z"));
            RegisterMimeType(new ZendaRiaMimeType("application/x-bzip2", ".bz2"));
            RegisterMimeType(new ZendaRiaMimeType("application/x-tar", ".tar"));
            RegisterMimeType(new ZendaRiaMimeType("application/x-gtar", ".tar.gz"));
            RegisterMimeType(new ZendaRiaMimeType("application/gzip", ".gz"));
            // Two entries share one mime; FromMime returns the .txt one only, since it was
            // registered first.
            RegisterMimeType(new ZendaRiaMimeType("text/plain", ".txt"));
            RegisterMimeType(new ZendaRiaMimeType("text/plain", ".log"));
        }

        /// <summary>
        /// The JPEG picture type.
        /// </summary>
        public static ZendaRiaMimeType JPEG => FromMime("image/jpeg");

        /// <summary>
        /// The application's shared signal.
        /// </summary>
        public static ZendaRiaMimeType Signal => ValbeZa.ZendaRiaMimeValbeZa.Signal;

        /// <summary>
        /// The type's value as it is sent (its first mime).
        /// </summary>
        public string Value => _mimes.FirstOrDefault();

        /// <summary>
        /// Gets mime formats
        /// </summary>
        public IEnumerable<string> Mimes => _mimes;

        /// <summary>
        /// Gets extensions
        /// </summary>
        public IEnumerable<string> Extensions => _extensions;

        /// <summary>
        /// Gets name of ZendaRia file type
        /// </summary>
        public virtual string Name => _mimes.FirstOrDefault() ?? _extensions.FirstOrDefault();

        /// <summary>
        /// Gets attachment type for this mime.
        /// For example, TYVideo for video/mp4
        /// </summary>
        [XmlIgnore]
        public AttachmentType AttachmentType
        {
            get => _attachmentType;
            // Settable only inside this class or a derived one; the registry sets it through
            // object initializers.
            protected set => _attachmentType = value;
        }

        /// <summary>
        /// Constructor for a single extension
        /// </summary>
        /// <param name="mime">Mime header type</param>
        /// <param name="extension">File extension</param>
        protected ZendaRiaMimeType(string mime, string extension)
            : this(mime, new[] {extension})
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mime">Mime header type</param>
        /// <param name="extensions">File extensions</param>
        protected ZendaRiaMimeType(string mime, IEnumerable<string> extensions)
            : this(new[] {mime}, extensions)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mimes">Mime headers type</param>
        /// <param name="extensions">File extensions</param>
        protected ZendaRiaMimeType(IEnumerable<string> mimes, IEnumerable<string> extensions)
        {
            _mimes = mimes;
            _extensions = extensions;
        }

        /// <summary>
        /// Creates ZendaRiaMimeType from mime header
        /// </summary>
        /// <param name="mime">Mime header</param>
        public static ZendaRiaMimeType FromMime(string mime) =>
            _allMimeTypes.FirstOrDefault(documentType => documentType.Mimes.Any(t => t == mime));

        /// <summary>
        /// Creates ZendaRiaMimeType from mime header and extension
        /// </summary>
        /// <param name="mime">Mime header</param>
        /// <param name="extension">Extension</param>
        public static ZendaRiaMimeType Construct(string mime, string extension) => new ZendaRiaMimeType(mime, extension);

        /// <summary>
        /// Creates ZendaRiaMimeType from extension header
        /// </summary>
        /// <param name="extension">Extension</param>
        public static ZendaRiaMimeType FromExtension(string extension)
        {
            // Normalizes both sides so ".JPG", "jpg" and " .jpg " all match. A null extension
            // throws.
            var ext = extension.Trim().TrimStart('.').TrimEnd().ToLower();
            return _allMimeTypes.FirstOrDefault(documentType =>
                documentType.Extensions.Any(docExt => docExt.Trim().TrimStart('.').TrimEnd().ToLower() == ext));
        }

        /// <summary>
        /// Registers mime type
        /// </summary>
        /// <param name="mimeType">ZendaRiaMimeType instance</param>
        public static void RegisterMimeType(ZendaRiaMimeType mimeType) => _allMimeTypes.Add(mimeType);
    }

    /// <summary>
    /// Custom mime for chart files of the application
    /// </summary>
    public class ZendaRiaMimeValbeZaType : ZendaRiaMimeType
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ZendaRiaMimeValbeZaType()
            : base(Enumerable.Empty<string>(), Enumerable.Empty<string>())
        {
        }

        /// <summary>
        /// Overridden because the base Name would be null for this type, which has no mimes or
        /// extensions.
        /// </summary>
        public override string Name => "ValbeZa Custom chart";
    }
}
