namespace ValbeZa.Plugins
{
    /// <summary>
    /// The user of this installation, as the core knows him (ICore.UserHandler).
    /// </summary>
    public interface IUserHandler
    {
        /// <summary>
        /// The current user's information.
        /// </summary>
        UserInformation CurrentUserInformation { get; }
    }

    /// <summary>
    /// Where the current user's things are kept.
    /// </summary>
    public class UserInformation
    {
        /// <summary>
        /// The path of the user's licence key file; the file exists only once a key has been issued for this machine.
        /// </summary>
        public string KeyFileLocation { get; set; }
    }
}
