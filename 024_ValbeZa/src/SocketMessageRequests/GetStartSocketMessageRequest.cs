/*
 * A request model that adds no members beyond those of ModelBase.
 */
namespace SocketMessageRequests
{
    internal sealed class GetStartSocketMessageRequest : ModelBase
    {
    }
}
