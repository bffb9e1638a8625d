/*
 * Payload body that carries a question's text content and its privacy setting.
 */
using ValbeZa.Plugins.Json;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;
using Payloads.Questions;
using Newtonsoft.Json;

namespace Payloads.Questions
{
    class QuestionBody : PayloadBases.PayloadBase
    {
        [JsonProperty("content")]
        public string Content { get; set; }
        
        /// <summary>
        /// Privacy is read and written through StringCamelCaseEnumConverter instead of the
        /// serializer's default enum handling.
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        [JsonProperty("privacy")]
        public ZendaRiaQuestionPrivacy Privacy { get; set; }
    }
}
