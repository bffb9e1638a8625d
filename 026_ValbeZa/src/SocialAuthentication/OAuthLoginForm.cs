using System.Windows.Forms;

namespace SocialAuthentication
{
    /// <summary>
    /// The window in which the user grants a social network access to post for him (Twitter's PIN, Facebook's
    /// login page). The networks' sign-in is emptied, so nothing opens it.
    /// </summary>
    internal class OAuthLoginForm : Form
    {
    }
}
