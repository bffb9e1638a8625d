/// <summary>
/// Base of a resource of the community service (a post, a rating, an owner).
/// </summary>
internal abstract class ResourceBase
{
}
