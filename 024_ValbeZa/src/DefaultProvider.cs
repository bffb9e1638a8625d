/// <summary>
/// Sealed ProviderResourceBase subclass adding no members to the inherited behavior.
/// </summary>
internal sealed class DefaultProvider : ProviderResourceBase
{
}
