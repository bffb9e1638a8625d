/*
 * Holds an empty static method and an empty constructor, both marked NoInlining so each stays a
 * real call.
 */
namespace Core
{
	internal class NoOpHelper
	{
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void Warmup()
		{
		}

		/// <summary>
		/// Constructing an instance does nothing beyond creating the object.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public NoOpHelper()
		{
		}
	}
}
