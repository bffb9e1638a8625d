using ValbeZa.Plugins.ZendaRia.MimeTypes;
using System.Collections.Generic;
using System.Drawing;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// A plain holder; the lists are not created here and stay null until set.
    /// </summary>
    public sealed class ZendaRiaPostContent
    {
        private string postContent;
        private List<Image> _photos;
        private List<ISharedContent> _documents;

        /// <summary>
        /// Gets or sets post content
        /// </summary>
        public string Content { get => postContent; set => postContent = value; }

        /// <summary>
        /// Gets or sets post photos
        /// </summary>
        public List<Image> Photos { get => _photos; set => _photos = value; }

        /// <summary>
        /// Gets or sets post docs
        /// </summary>
        public List<ISharedContent> Documents { get => _documents; set => _documents = value; }
    }
}
