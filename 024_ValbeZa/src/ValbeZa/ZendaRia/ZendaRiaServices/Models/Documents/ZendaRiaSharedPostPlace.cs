/*
 * Holds a shared post place's numeric id and url, filled from JSON through Newtonsoft property
 * names.
 */
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Documents
{
    public class ZendaRiaSharedPostPlace : IZendaRiaSharedPostPlace
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }
}
