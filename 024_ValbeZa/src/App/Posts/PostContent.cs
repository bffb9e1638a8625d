using System.Collections.Generic;
using System.ComponentModel;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;
using PostType = MessageTypes.MessageType;

namespace App.Posts
{
    /// <summary>
    /// This model represents a update of any content type.
    /// </summary>
    internal class PostContent : JsonModelBase 
    {
        #region Properties
        /// <summary>
        /// Written and read as a camel-case string through StringCamelCaseEnumConverter rather than
        /// as a number.
        /// </summary>
        [JsonProperty("type")]
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        public PostType Kind
        {
            get => _kind;
            set { }
        }

        /// <summary>
        /// Gets or sets the content of the update.
        /// </summary>
        /// <value>
        /// The content of the update.
        /// </value>
        [JsonProperty("content")]
        public object Content
        {
            // Typed as object, so whatever shape the "content" JSON value has is kept as the
            // serializer produces it.
            get => _content;
            set => _content = value;
        }

        /// <summary>
        /// Gets or sets the attached photos of the update or null of none is attached.
        /// </summary>
        /// <value>
        /// The IDs of the attached photos or <c>null</c> if none are attached.
        /// </value>
        [DefaultValue(null)]
        [JsonProperty("photos", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<long> Photos
        {
            // With DefaultValueHandling.Ignore and a default of null, a null list is left out of
            // the JSON entirely, while an empty list is still written as [].
            get => _photos;
            set => _photos = value;
        }

        /// <summary>
        /// Gets or sets the attached videos of the update or null of none is attached.
        /// </summary>
        /// <value>
        /// The IDs of the attached videos or <c>null</c> if none are attached.
        /// </value>
        [DefaultValue(null)]
        [JsonProperty("videos", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<long> Videos
        {
            get => _videos;
            set => _videos = value;
        }

        /// <summary>
        /// Gets or sets the attached documents of the update or null of none is attached.
        /// </summary>
        /// <value>
        /// The IDs of the attached document or <c>null</c> if none are attached.
        /// </value>
        [DefaultValue(null)]
        [JsonProperty("documents", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<long> Documents
        {
            get => _documents;
            set => _documents = value;
        }

        /// <summary>
        /// Gets or sets the attached blockquote of the update or null of none is attached.
        /// </summary>
        /// <value>
        /// The ID of the attached blockquote or <c>null</c> if none is attached.
        /// </value>
        [DefaultValue(null)]
        [JsonProperty("blockquote", DefaultValueHandling = DefaultValueHandling.Ignore)]
        public long? Blockquote
        {
            // Left out of the JSON when null, the same way as the attachment lists.
            get => _blockquote;
            set => _blockquote = value;
        }

        #endregion
        /// <summary>
        /// Starts at the enum's default member until a value is assigned to the field.
        /// </summary>
        private PostType _kind = default(PostType);
        private object _content;
        private List<long> _photos;
        private List<long> _videos;
        private List<long> _documents;
        private long? _blockquote;
    }
}
