/*
 * Closes EntityCollectionBase over a single ResponseItem, adding no members.
 */
namespace ItemResponses
{
    internal class ItemResponse : EntityCollectionBase<ResponseItem>
    {
    }
}
