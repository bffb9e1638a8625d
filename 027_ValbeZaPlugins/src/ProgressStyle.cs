/*
 * Progress indicator style: Normal (0) or Wait (1).
 */
namespace ValbeZa.Plugins
{
	public enum ProgressStyle
	{
		Normal,
		Wait
	}
}
