/*
 * Wraps a single integer as a readonly sequence number.
 */
using ValbeZa.Plugins;

namespace SequenceNumbers
{
	internal class Sequence
	{
		public readonly int Number;

		public Sequence(int number)
		{
		}
	}
}
