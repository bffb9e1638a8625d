/*
 * Generic response that adds a property serialized under the key data to ResponseBase. T must be a
 * reference type, so Data stays null when the key is absent.
 */
using Newtonsoft.Json;

namespace Wrappers
{
    class DataWrapper<T> : ResponseModels.ResponseBase where T : class
    {
        /// <summary>
        /// Das Model
        /// </summary>
        private T _data;

        [JsonProperty("data")]
        public T Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }
    }
}
