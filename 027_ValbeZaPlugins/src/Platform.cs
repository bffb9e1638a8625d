/*
 * Processor architecture, where X86 is 0 and X64 is 1.
 */
namespace ValbeZa.Plugins
{
	public enum Platform
	{
		X86,
		X64
	}
}
