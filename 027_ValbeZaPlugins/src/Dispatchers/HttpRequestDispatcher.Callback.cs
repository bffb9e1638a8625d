namespace ValbeZa.Plugins.Dispatchers
{
    public partial class HttpRequestDispatcher
    {
        /// <summary>
        /// Handles the result of a dispatched request.
        /// </summary>
        public delegate void Callback(CallbackArgs args);
    }
}
