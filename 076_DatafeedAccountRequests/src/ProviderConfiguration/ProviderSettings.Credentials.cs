using System.Threading.Tasks;
using Authentication;

namespace ProviderConfiguration
{
    internal sealed partial class ProviderSettings
    {
        /// <summary>
        /// The account the settings hold: their user name and password, or null when either is empty
        /// (no account stored).
        /// </summary>
        public Task<Credentials> GetCredentialsAsync()
        {
            if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
                return Task.FromResult<Credentials>(null);
            return Task.FromResult(new Credentials { Login = Username, Password = Password });
        }
    }
}
