/*
 * Adds one post's entry text, entry id and content to the shared signal place type, read from
 * JSON; postable stays an untyped object.
 */
using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals
{
    public class TalriVikSharedSignalPost : ZendaRiaSharedSignalPlace
    {
        [JsonProperty("entry")]
        public string Entry { get; set; }

        [JsonProperty("entry_id")]
        public int EntryId { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("postable")]
        public object Postable { get; set; }
    }
}
