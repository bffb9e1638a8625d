/*
 * Declares an extension method callable on any object whose body does nothing.
 */
namespace ValbeZa.Plugins
{
	public static class ComExtensions
	{
		public static void SafetyFinalReleaseComObject(this object comObject)
		{
		}
	}
}
