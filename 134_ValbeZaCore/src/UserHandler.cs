using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    /// <summary>
    /// The current user of the user directory the core runs on: his licence key file lies there.
    /// </summary>
    internal sealed class UserHandler : IUserHandler
    {
        /// <summary>
        /// The name of the user's licence key file.
        /// </summary>
        internal const string KeyFileName = "License.key";

        private readonly string _userDirectory;

        internal UserHandler(string userDirectory)
        {
            _userDirectory = userDirectory ?? string.Empty;
        }

        public UserInformation CurrentUserInformation
        {
            get { return new UserInformation { KeyFileLocation = Path.Combine(_userDirectory, KeyFileName) }; }
        }
    }
}
