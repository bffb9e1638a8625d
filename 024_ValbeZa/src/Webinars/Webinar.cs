namespace Webinars
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using ValbeZa.ZendaRia.ZendaRiaServices.Models.Webinars;
    using UserProfiles;

    /// <summary>
    /// Maps one webinar to and from the service's JSON; members marked JsonIgnore are never read
    /// from or written to it.
    /// </summary>
    internal class Webinar
    {
        /// <summary>
        /// Id of the webinar.
        /// </summary>
        [JsonProperty("id")]
        public long Id { get; set; }

        /// <summary>
        /// Always returns null, so callers must handle a missing label.
        /// </summary>
        public string FormatLabel()
        {
            return null;
        }

        /// <summary>
        /// Name of the webinar.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Description of the webinar.
        /// </summary>
        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Picture of the webinar.
        /// </summary>
        [JsonProperty("picture")]
        public Image2 Picture { get; set; }

        /// <summary>
        /// Start date and time of the webinar.
        /// </summary>
        [JsonProperty("started_at")]
        public DateTime? StartedAt { get; set; }

        /// <summary>
        /// End date and time of the webinar.
        /// </summary>
        [JsonProperty("ended_at")]
        public DateTime? EndedAt { get; set; }

        /// <summary>
        /// Duration of the webinar. (Computed automatically from Started Date and Ended Date)
        /// </summary>
        [JsonIgnore]
        public TimeSpan? Duration => EndedAt - StartedAt;

        /// <summary>
        /// Number of participants of the webinar.
        /// </summary>
        [JsonProperty("participants")]
        public int? Participants { get; set; }

        /// <summary>
        /// Status is written and read as the enum member's name rather than its number, so renaming
        /// a member changes the JSON value it matches.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("status")]
        public ZendaRiaWebinarStatus Status { get; set; }

        /// <summary>
        /// Owner of the webinar.
        /// </summary>
        [JsonProperty("owner")]
        public UserProfile Owner { get; set; }
        
        /// <summary>
        /// Languages the webinar will be presented in/
        /// </summary>
        [JsonProperty("languages")]
        public List<Language2> Languages { get; set; } = null;

        /// <summary>
        /// Total likes for the webinar from all participants.
        /// </summary>
        [JsonProperty("likes")]
        public int? Likes { get; set; }

        /// <summary>
        /// Defaults to true, so a payload without "im_participant" leaves the webinar marked as
        /// joined.
        /// </summary>
        [JsonProperty("im_participant")]
        public bool IsParticipant { get; set; } = true;

        /// <summary>
        /// Holds a single execution, while "executions" below holds a list; both are mapped
        /// independently.
        /// </summary>
        [JsonProperty("execution")]
        public Execution Execution { get; set; }

        [JsonProperty("executions")]
        public List<Execution> Executions { get; set; }

        [JsonProperty("technology")]
        public string Technology { get; set; }

        [JsonProperty("technology_url")]
        public string TechnologyUrl { get; set; }

        /// <summary>
        /// Always true and not serialized; it does not depend on status or dates.
        /// </summary>
        [JsonIgnore]
        public bool IsAvailable => true;

        /// <summary>
        /// NoInlining keeps the constructor a separate call; it sets nothing beyond the property
        /// initializers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Webinar()
        {
        }
    }
}
