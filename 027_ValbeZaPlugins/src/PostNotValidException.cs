using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A post that a social network refuses to send, with the reason to show the user.
    /// </summary>
    [Serializable]
    public class PostNotValidException : Exception
    {
        public PostNotValidException(string message)
            : base(message)
        {
        }
    }
}
