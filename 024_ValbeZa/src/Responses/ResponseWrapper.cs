/*
 * Extends the response base with one reference-typed payload, mapped to the JSON "data" field.
 */
using Newtonsoft.Json;
using ResponseBases;

namespace Responses
{
    internal class ResponseWrapper<T> : ResponseBase where T : class
    {
        private T _data;

        [JsonProperty("data")]
        public T Data
        {
            get => _data;
            set => _data = value;
        }
    }
}
