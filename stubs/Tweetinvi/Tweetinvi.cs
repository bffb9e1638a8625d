// Stand-in for the Tweetinvi Twitter client library, which no package registry serves here. The social networks
// plug-in (026) names its client, authenticated user and credentials types and calls none of their members, so they
// stand here without members; nothing reaches Twitter.
namespace Tweetinvi
{
    public interface ITwitterClient
    {
    }
}

namespace Tweetinvi.Models
{
    public interface IAuthenticatedUser
    {
    }

    public interface ITwitterCredentials
    {
    }
}
