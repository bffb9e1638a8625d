/*
 * Adds no members of its own; a concrete, sealed form of ClientBases.ClientBase.
 */
namespace Clients
{
    internal sealed class DefaultClient : ClientBases.ClientBase
    {
    }
}
