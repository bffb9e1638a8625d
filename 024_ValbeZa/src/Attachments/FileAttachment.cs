/*
 * Pairs a binary payload with its media type for JSON exchange. The type is stored only as the
 * ContentType string, which is what gets serialized. MimeType is a typed view that converts to and
 * from that string through the factory on every access, so the two never disagree. GetDisplayName
 * and Parse convert between the bytes and Base64 text.
 */
using System;
using Newtonsoft.Json;
using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace Attachments
{
    class FileAttachment
    {
        private String _type;
        private byte[] _data;

        public FileAttachment(byte[] dataP, String mimeTypeP)
        {
            this._data = dataP;
            this.ContentType = mimeTypeP;
        }
        public FileAttachment(byte[] dataP, ZendaRiaMimeType typeP)
        {
            this._data = dataP;
            this.MimeType = typeP;
        }
        /// <summary>
        /// Without an explicit type, the attachment is labelled JPEG whatever the bytes hold.
        /// </summary>
        public FileAttachment(byte[] dataP)
        {
            this._data = dataP;
            this.MimeType = ZendaRiaMimeType.JPEG;
        }
        /// <summary>
        /// Leaves Data and ContentType null until they are set.
        /// </summary>
        public FileAttachment()
        {

        }

        /// <summary>
        /// Type of media
        /// </summary>
        [JsonProperty("type")]
        public String ContentType { get { return this._type; } set { this._type = value; } }
        /// <summary>
        /// Type of media
        /// </summary>
        [JsonIgnore]
        public ZendaRiaMimeType MimeType
        {
            get
            {
                String type = this.ContentType;
                return ZendaRiaMimeTypeFactory.CreateFrom(type);
            }
            set
            {
                this.ContentType = ZendaRiaMimeTypeFactory.GetMimeTypeValue(value);
            }
        }

        /// <summary>
        /// Data of media
        /// </summary>
        [JsonProperty("data")]
        public byte[] Data { get { return this._data; } set { this._data = value; } }

        /// <summary>
        /// Creates base64 data string
        /// </summary>
        public String GetDisplayName()
        {
            return Convert.ToBase64String(this._data);
        }

        /// <summary>
        /// Throws FormatException on text that is not valid Base64. The result gets the JPEG type
        /// from the single-argument constructor.
        /// </summary>
        public static FileAttachment Parse(String base64P)
        {
            var data = Convert.FromBase64String(base64P);
            return new FileAttachment(data);
        }
    }
}
