/*
 * Declares a class whose only member is a private read-only string property Name.
 */
namespace raldaNo.InterfaceLib
{
	public class Language
	{
		private string Name { get; }
	}
}
