/// <summary>
/// Abstract ResourceBase over ProviderInfo whose protected constructor only subclasses call.
/// </summary>
internal abstract class ProviderResourceBase : ResourceBase<ProviderInfo>
{
	protected ProviderResourceBase()
	{
	}
}
