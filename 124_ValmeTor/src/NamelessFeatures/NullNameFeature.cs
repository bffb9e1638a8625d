/*
 * Defines a feature whose Name getter returns null while IsAvailable always returns true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace NamelessFeatures
{
	internal sealed class NullNameFeature : FeatureBase
	{
		public override string Name
		{
			// NoInlining stops the JIT from inlining this getter into its callers.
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
	}
}
