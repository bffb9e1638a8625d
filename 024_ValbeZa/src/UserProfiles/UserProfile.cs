/*
 * A user profile read from JSON that also serves as an IZendaRiaProfile, whose Picture casts
 * PictureImage to IZendaRiaPhoto.
 */
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace UserProfiles
{
    internal class UserProfile : IZendaRiaProfile
    {
        [JsonProperty("id")]
        public long Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("picture")]
        public Image2 PictureImage { get; set; }
        [JsonIgnore]
        IZendaRiaPhoto IZendaRiaProfile.Picture => (IZendaRiaPhoto)PictureImage;
        [JsonProperty("cover")]
        public Image2 Cover { get; set; }

        /// <summary>
        /// Returns an empty string, not null, when no picture is set, and otherwise the picture's
        /// Uri.
        /// </summary>
        [JsonIgnore] public string ProfileUrl => PictureImage != null ? PictureImage.Uri : string.Empty;

        [JsonIgnore]
        public string SystemName { get; }

        public override string ToString()
        {
            return Name;
        }
    }
}
