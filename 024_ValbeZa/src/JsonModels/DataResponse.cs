namespace JsonModels
{
    /// <summary>
    /// Generic envelope that adds the JSON "data" field to the service's base reply.
    /// </summary>
    internal class DataResponse<T> : Responses.PagedResponse where T : class
    {
        [Newtonsoft.Json.JsonProperty("data")]
        public T Data { get; set; }
    }
}
