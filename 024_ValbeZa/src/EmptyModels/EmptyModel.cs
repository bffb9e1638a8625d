/*
 * A model that adds no members to what ModelBase supplies.
 */
namespace EmptyModels
{
    internal sealed class EmptyModel : ModelBase
    {
    }
}
