namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// The shop element of the client configuration.
	/// </summary>
	public sealed class ShopConfiguration
	{
	}
}
