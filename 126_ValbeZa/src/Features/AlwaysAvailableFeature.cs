/*
 * Declares a feature that always reports itself as available and whose name is null.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Code that reads Name gets null here, so it must handle a missing name.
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
	}
}
