/*
 * Holds a page of chat messages with its index and size, a session record whose id and start and
 * end times map to JSON fields, and an attachment record whose metadata maps to JSON. The
 * attachment's MIME type is left out of JSON and is used only when uploading. UploadAsync builds a
 * request from the attachment through the shared uploader, adds the stream under the attachment's
 * name and MIME value, then sends it with the given core.
 */
using System.Collections.Generic;
using System;
using ValbeZa.Helper.Json.TypeConverters;
using Newtonsoft.Json;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using ValbeZa.Plugins;
using System.IO;

#pragma warning disable CS1591

#region Meetings

namespace Batching
{
    internal sealed class ItemPage
    {
        private readonly IEnumerable<ChatMessage> _items;
        private readonly int _pageIndex;
        private readonly int _pageSize;

        public ItemPage(IEnumerable<ChatMessage> items, int pageIndex, int pageSize)
        {
            // The sequence reference is stored as given and not copied, so a lazy sequence runs
            // again on each enumeration.
            _items = items;
            // Index and size are not checked, so zero or negative values pass through unchanged.
            _pageIndex = pageIndex;
            _pageSize = pageSize;
        }
        public IEnumerable<ChatMessage> GetItems() => _items;

        public int GetPageIndex() => _pageIndex;

        public int GetPageSize() => _pageSize;
    }

}
#endregion

#region Core

namespace Sessions
{
    internal class Session
    {
        private DateTime _startedAt;
        private DateTime _endedAt;

        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("started_at")]
        public DateTime StartedAt
        {
            get => _startedAt;
            set => _startedAt = value;
        }
        [JsonProperty("ended_at")]
        public DateTime EndedAt
        {
            get => _endedAt;
            set => _endedAt = value;
        }
    }

}

namespace Attachments
{
    internal sealed class Attachment
    {
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Because this is not read from JSON, it must be set before UploadAsync, which reads its
        /// Value.
        /// </summary>
        [JsonIgnore]
        public ZendaRiaMimeType MimeType { get; set; }
        [JsonProperty("size")]
        public long Size { get; set; }
        [JsonProperty("hash")]
        public string Hash { get; set; }
        [JsonProperty("source", ItemConverterType = typeof(UriJsonConverter))]
        public Uri Source { get; set; }
        [JsonProperty("owner")]
        public ResourceBase Owner { get; set; }

        /// <summary>
        /// The request is built from this attachment before the stream is added; the stream is not
        /// disposed here.
        /// </summary>
        public async System.Threading.Tasks.Task UploadAsync(ICore core, Stream stream)
        {
            var request = Uploader.uploader.CreateRestRequest(this);
            request.AddStreamFile(stream, Name, MimeType.Value);

            await Uploader.uploader.Upload(core, request);
        }
    }

}
#endregion
