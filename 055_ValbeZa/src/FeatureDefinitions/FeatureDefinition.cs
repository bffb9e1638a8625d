/*
 * Declares a feature with fixed results: its name and default label are null, and it always
 * reports itself as available.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeatureDefinitions
{
	internal sealed class FeatureDefinition : FeatureBase
	{
		public override string Name
		{
			// NoInlining keeps each call to these members from being inlined.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string DefaultLabel()
		{
			return null;
		}
	}
}
