namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// Represents an app domain remote calls.
    /// </summary>
    public interface IRemoteAppDomainRunner
    {
        /// <summary>
        /// Runs with the argument in a remote app domain and returns the result.
        /// </summary>
        object Run(object arg);
    }
}
