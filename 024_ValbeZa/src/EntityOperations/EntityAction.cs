/*
 * Two-member enum naming an entity operation; Update, being 0, is the default.
 */
namespace EntityOperations
{
    internal enum EntityAction
    {
        Update,
        Delete
    }
}
