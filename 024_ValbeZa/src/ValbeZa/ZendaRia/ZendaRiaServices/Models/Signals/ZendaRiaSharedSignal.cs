/*
 * Models a shared signal read by Newtonsoft.Json from a JSON object with snake_case keys, and
 * exposes it through the signal interface. Each JSON property maps to one key. The interface
 * members are fixed answers, forwards to mapped values such as created_at and the user's name, or
 * get-only values this class never sets. Nested user and posts objects become place and post
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ValbeZa.API;
using ValbeZa.Helper.ZendaRia.SharedData;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals
{
    public class ZendaRiaSharedSignal : IZendaRiaSignal
    {
        [JsonProperty("id")] public long Id { get; set; }
        [JsonProperty("user_id")] public int UserId { get; set; }
        [JsonProperty("timestamp")] public DateTime Timestamp { get; set; }
        [JsonProperty("seasonal_potential")] public string SeasonalPotential { get; set; }
        [JsonProperty("seasonal_potential_probability")] public string SeasonalPotentialProbability { get; set; }
        [JsonProperty("seasonal_potential_range_lower")] public string SeasonalPotentialRangeLower { get; set; }
        [JsonProperty("seasonal_potential_range_upper")] public string SeasonalPotentialRangeUpper { get; set; }
        [JsonProperty("symbol")] public string Symbol { get; set; }
        [JsonProperty("symbol_name")] public string SymbolName { get; set; }
        [JsonProperty("time_frame")] public string TimeFrameString { get; set; }
        [JsonProperty("signal_name")] public string Name { get; set; }
        [JsonProperty("signal_description")] public string Description { get; set; }
        /// <summary>
        /// Direction goes through StringCamelCaseEnumConverter rather than default enum handling.
        /// </summary>
        [JsonProperty("direction"), JsonConverter(typeof(StringCamelCaseEnumConverter))] public SignalType Direction { get; set; }
        [JsonProperty("source_name")] public string SourceName { get; set; }
        /// <summary>
        /// Nullable, so an absent source_type key leaves it null rather than the enum's zero value.
        /// </summary>
        [JsonProperty("source_type"), JsonConverter(typeof(StringCamelCaseEnumConverter))] public SourceType? SourceType { get; set; }
        [JsonProperty("source_session")] public string SourceSession { get; set; } 
        [JsonProperty("color")] public string ColorString { get; set; }
        [JsonProperty("created_at")] public DateTime CreateTime { get; set; }
        [JsonProperty("updated_at")] public DateTime UpdatedAt { get; set; }
        [JsonProperty("unique")] public string Unique { get; set; }
        [JsonProperty("user")] public ZendaRiaSharedSignalPlace User { get; set; }
        /// <summary>
        /// Null rather than an empty list when the posts key is absent, since nothing initializes
        /// it.
        /// </summary>
        [JsonProperty("posts")] public List<TalriVikSharedSignalPost> Posts { get; set; } 

        /// <summary>
        /// No JSON attribute and no assignment here, so these keep defaults: null for the
        /// interfaces, Color.Empty for the struct.
        /// </summary>
        public IInstrument Instrument { get; }
        public Color Color { get; }
        public ITimeFrame TimeFrame { get; }

        /// <summary>
        /// Fixed answers: always approved, with no hash, source or owner.
        /// </summary>
        public bool IsApproved => true;
        public string Hash => null;
        public ISignalSource Source => null;
        public IZendaRiaProfile Owner => null;

        /// <summary>
        /// Unassigned like the ones above, so PostUrl stays null and PostId 0.
        /// </summary>
        public Uri PostUrl { get; }
        public long PostId { get; }

        /// <summary>
        /// A signal comes without a document, as a signal, in its first revision, shared when it was created, by its place's user.
        /// </summary>
        public IZendaRiaDocument Document => null;
        public int RevisionVersion => 1;
        public DateTime CreateTimestamp => CreateTime;
        /// <summary>
        /// Null-conditional, so a missing user object yields a null name instead of throwing.
        /// </summary>
        public string PublisherName => User?.Name;
        public ValbeZa.Plugins.ZendaRia.MimeTypes.ZendaRiaMimeType MimeType => ValbeZa.Plugins.ZendaRia.MimeTypes.ZendaRiaMimeType.Signal;

        /// <summary>
        /// Nullable so a missing or null price stays null instead of 0.
        /// </summary>
        [JsonProperty("price")]
        public double? Price { get; set; }
    }
}
