/*
 * Message box choice: plain, or offering a do-not-show-again option.
 */
namespace ValbeZa.Plugins
{
	public enum MessageBoxOptions
	{
		None,
		DoNotShowAgain
	}
}
