/*
 * Declares JSON data models read and written with Newtonsoft.Json, where each JsonProperty
 * attribute ties a property to a key in the wire format. PagedResponse carries the shared state,
 * error and paging fields. DataResponse<T> and TraderProfile inherit these fields, so a generic
 * data reply and a profile both arrive inside the same status envelope. ValidationReport holds a
 * PagedResponse with an optional message, UploadPayload pairs raw bytes with a content type, and
 * ProfilePhoto holds an image id and source Uri.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;

namespace Media
{
    internal class UploadPayload
    {
        [JsonProperty("type")]
        public string ContentType { get; set; }

        /// <summary>
        /// JsonIgnore keeps MimeType out of the JSON, so only the ContentType string under the type
        /// key travels with the data.
        /// </summary>
        [JsonIgnore]
        public ValbeZa.Plugins.ZendaRia.MimeTypes.ZendaRiaMimeType MimeType { get; set; }

        /// <summary>
        /// Newtonsoft.Json writes a byte array as a base64 string under the data key and reads it
        /// back from that form.
        /// </summary>
        [JsonProperty("data")]
        public byte[] Data { get; set; }

        public UploadPayload(byte[] data, string contentType)
        {

        }

        public UploadPayload(byte[] data, ValbeZa.Plugins.ZendaRia.MimeTypes.ZendaRiaMimeType mimeType)
        {

        }

        public UploadPayload(byte[] data)
        {

        }

        public UploadPayload()
        {

        }

        public string Serialize()
        {
            return null;
        }

        public static UploadPayload Deserialize(string json)
        {
            return null;
        }

    }
}

namespace Validation
{
    internal class ValidationReport
    {
        private readonly Responses.PagedResponse response;

        private readonly string message;

        /// <summary>
        /// The message parameter defaults to null, so a report can be built from a response alone.
        /// </summary>
        public ValidationReport(Responses.PagedResponse response, string message = null)
        {

        }

        public bool IsValid()
        {
            return true;
        }

        public bool HasMessages()
        {
            return true;
        }

        public bool IsRetryable()
        {
            return true;
        }

        public string GetSummary()
        {
            return null;
        }

        public string GetDetails()
        {
            return null;
        }

        internal static int AppendError(StringBuilder builder, string text)
        {
            return 0;
        }
    }
}

namespace Responses
{
    internal class PagedResponse
    {
        public bool IsSuccess()
        {
            return true;
        }

        [JsonProperty("state")]
        public int State { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        /// <summary>
        /// The paging fields are nullable, so a reply without one of these keys leaves null instead
        /// of 0, keeping an absent value apart from page zero. Page and current_page, and pages and
        /// last_page, map to separate properties, so either key name is captured.
        /// </summary>
        [JsonProperty("page")]
        public int? Page { get; set; }

        [JsonProperty("current_page")]
        public int? CurrentPage { get; set; }

        [JsonProperty("pages")]
        public int? Pages { get; set; }

        [JsonProperty("last_page")]
        public int? LastPage { get; set; }

        [JsonProperty("items")]
        public int? Items { get; set; }

        public int? FirstPage()
        {
            return null;
        }

        public int? NextPage()
        {
            return null;
        }

        internal Validation.ValidationReport BuildError()
        {
            return null;
        }

        internal Validation.ValidationReport ParseError(string text)
        {
            return null;
        }

        public PagedResponse()
        {

        }
    }
}

namespace DataResponses
{
    /// <summary>
    /// The class constraint restricts T to reference types, so Data stays null when the data key is
    /// missing; status and paging come from the PagedResponse base.
    /// </summary>
    internal class DataResponse<T> : Responses.PagedResponse where T : class
    {
        [JsonProperty("data")]
        public T Data { get; set; }
    }
}

namespace Placeholders
{
    /// <summary>
    /// With no members, Newtonsoft.Json writes an instance as an empty JSON object.
    /// </summary>
    internal class EmptyMessage
    {

    }
}

namespace TraderProfiles
{
    /// <summary>
    /// Implements both profile interfaces and inherits the response envelope, so one deserialized
    /// reply can be handed out through either interface.
    /// </summary>
    internal class TraderProfile : Responses.PagedResponse, ValbeZa.Plugins.ZendaRia.Models.IZendaRiaMyProfile, ValbeZa.Plugins.ZendaRia.Models.IZendaRiaProfile
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("auth_id")]
        public string AuthId { get; set; }

        [JsonProperty("firstname")]
        public string FirstName { get; set; }

        [JsonProperty("lastname")]
        public string LastName { get; set; }

        /// <summary>
        /// A missing key leaves this non-nullable bool at false.
        /// </summary>
        [JsonProperty("is_share_to_public_allowed")]
        public bool IsShareToPublicAllowed { get; set; }

        /// <summary>
        /// Kept as the raw string with no date parsing, so it is null when the key is absent.
        /// </summary>
        [JsonProperty("email_verified_at")]
        public string EmailVerifiedAt { get; set; }

        [JsonProperty("locale")]
        public string LocaleCode { get; set; }

        public string Locale
        {
            get
            {
                return null;
            }
        }

        public string SystemName
        {
            get
            {
                return null;
            }
        }

        [Obsolete]
        public ValbeZa.Plugins.ZendaRia.Models.IZendaRiaPhoto Picture
        {
            get
            {
                return null;
            }
        }
    }
}

namespace PhotoModels
{
    internal class ProfilePhoto : ValbeZa.Plugins.ZendaRia.Models.IZendaRiaPhoto
    {
        /// <summary>
        /// Both static fields are shared by every ProfilePhoto instance, so syncRoot is the single
        /// object to lock on around any access to cachedUri.
        /// </summary>
        private static readonly object syncRoot = new object();

        private static Uri cachedUri;

        /// <summary>
        /// Nullable, so a photo without an id deserializes to null rather than 0.
        /// </summary>
        [JsonProperty("id")]
        public long? Id { get; set; }

        [JsonProperty("source", ItemConverterType = typeof(ValbeZa.Helper.Json.TypeConverters.UriJsonConverter))]
        public Uri Source { get; set; }

        public ProfilePhoto()
        {

        }

        public Task<Image> GetImageAsync(ValbeZa.Plugins.ICore core, int? size = default(int?))
        {
            return null;
        }

        public Uri GetThumbnailUrl(ServicesPlugins.IZendaRiaServicesPlugin plugin, int size)
        {
            return null;
        }

        public Uri GetResizedUrl(ServicesPlugins.IZendaRiaServicesPlugin plugin, int width, int height)
        {
            return null;
        }
    }
}

namespace Accounts
{
    internal class AccountInfo
    {
        /// <summary>
        /// A long holds sizes beyond the int range, and a missing key leaves it at 0.
        /// </summary>
        [JsonProperty("account_size")]
        public long AccountSize { get; set; }
    }
}
