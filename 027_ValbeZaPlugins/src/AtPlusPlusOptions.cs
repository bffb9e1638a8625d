/*
 * Plain options class whose only setting is a session string.
 */
namespace ValbeZa.Plugins
{
	public class AtPlusPlusOptions
	{
		public string Session { get; set; }
	}
}
