/*
 * Supplies a FeatureBase whose Name getter returns null and whose IsAvailable getter always
 * returns true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureModules
{
	internal sealed class UnnamedAvailableFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Code that reads Name gets null, not a string.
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
