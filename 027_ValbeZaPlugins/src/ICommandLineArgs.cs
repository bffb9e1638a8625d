namespace ValbeZa.Plugins
{
    #region Using Directives

    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Key-word argument access for the running process, plus the user and data directories and the
    /// no-errors switch taken from the command line.
    /// </summary>
    public interface ICommandLineArgs
    {
        /// <summary>
        /// Returns the value of a key-word argument.
        /// </summary>
        /// <param name="key">The name of the argument that contains the needed value.</param>
        /// <param name="defaultValue">Value to be returned if the specified parameter is not existed.</param>
        /// <returns>
        /// The value of the specified argument; otherwise an empty string.
        ///                   
        /// </returns>
        string GetParameter(string key, string defaultValue = null);

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns></returns>
        IEnumerable<KeyValuePair<string, string>> GetParameters();

        /// <summary>
        /// Directory given on the command line for user settings; ICore.GetUserDirectory resolves
        /// the directory actually in use.
        /// </summary>
        string UserDirectory { get; }
        string DataDirectory { get; }
        bool NoErrors { get; }
    }
}
