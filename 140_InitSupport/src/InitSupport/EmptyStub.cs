/*
 * Provides an empty static method and constructor that the JIT is told not to inline.
 */
using System.Runtime.CompilerServices;

namespace InitSupport
{
	internal class EmptyStub
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DoNothing()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmptyStub()
		{
		}

		private static bool initialized;
	}
}
