using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Binds a page's script to .NET code; a browser component takes it in RegisterJsBinder.
    /// </summary>
    public abstract class JsBinder
    {
        /// <summary>
        /// The browser component the binder is registered with.
        /// </summary>
        public IBrowserComponent Browser { get; set; }

        protected Task<string> ExecuteScriptAsync(string script)
        {
            return Browser.EvaluateJsAsync(script);
        }
    }
}
