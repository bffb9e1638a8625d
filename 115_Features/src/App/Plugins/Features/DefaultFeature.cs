/*
 * Defines a feature whose name getter returns null and which reports itself available
 * unconditionally.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace App.Plugins.Features
{
	internal sealed class DefaultFeature : FeatureBase
	{
		public override string Name
		{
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
				// No condition is checked, so every call yields true.
				return true;
			}
		}
	}
}
