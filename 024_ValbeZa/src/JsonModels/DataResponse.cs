namespace JsonModels
{
    /// <summary>
    /// Generic envelope that adds the JSON "data" field to ApiResponse.
    /// </summary>
    internal class DataResponse<T> : ApiResponse where T : class
    {
        [Newtonsoft.Json.JsonProperty("data")]
        public T Data { get; set; }
    }
}
