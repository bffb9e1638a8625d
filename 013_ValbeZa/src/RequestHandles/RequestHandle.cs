/*
 * Wraps a single integer value as a request handle type.
 */
using ValbeZa.Plugins;

namespace RequestHandles
{
	internal class RequestHandle
	{
		public readonly int Value;

		public RequestHandle(int value)
		{
		}
	}
}
