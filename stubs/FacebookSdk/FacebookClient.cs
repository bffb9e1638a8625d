// Stand-in for the Facebook C# SDK, which no package registry serves here. The social networks plug-in (026) hands a
// FacebookClient to its post publisher and calls none of its members, so it stands here without members; nothing
// reaches Facebook.
namespace Facebook
{
    public class FacebookClient
    {
    }
}
