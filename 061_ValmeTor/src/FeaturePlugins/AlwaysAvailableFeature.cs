using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
using HxmjKXG3MIkMqFNJ0sn;

namespace FeaturePlugins
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Name is always null, so callers must tolerate a null feature name.
				return null;
			}
		}

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The feature reports available unconditionally, independent of any state.
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AlwaysAvailableFeature()
		{
			// Runs once, before the first access to Name or IsAvailable.
			CoreInitializer.jMxG0oQvsj();
			CoreInitializer.HHrG7sEM1k();
		}
	}
}
