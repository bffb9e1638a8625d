/*
 * Defines a feature that reports itself as available unconditionally and returns no name.
 */
using ValbeZa.Plugins.Features;


namespace FeatureSet
{
	sealed class AlwaysAvailableFeature : FeatureBase
	{
		/// <summary>
		/// Returns null rather than a name string.
		/// </summary>
		public override sealed string Name
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return null; }
		}
		/// <summary>
		/// Returns true regardless of state.
		/// </summary>
		public override sealed bool IsAvailable
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return true; }
		}
	}
}
