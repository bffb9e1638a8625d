/*
 * Put is 0 and Call is 1, while NotSet marks no choice.
 */
namespace ValbeZa.Plugins
{
	public enum OptionType
	{
		Put,
		Call,
		NotSet
	}
}
