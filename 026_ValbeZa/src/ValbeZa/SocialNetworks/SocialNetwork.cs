namespace ValbeZa.SocialNetworks
{
    /// <summary>
    /// Results of posting to a social network.
    /// </summary>
    public static class SocialNetwork
    {
        /// <summary>
        /// The outcome of a post sent to channels.
        /// </summary>
        public class PostMessageUpdateResult
        {
        }
    }
}
