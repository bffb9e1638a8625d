/*
 * A feature whose Name getter returns null and whose IsAvailable getter returns true on every
 * call.
 */
using System.Runtime.CompilerServices;

using ValbeZa.Plugins.Features;

namespace App.Features
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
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
				// No condition is checked, so the feature never reports itself unavailable.
				return true;
			}
		}
	}
}
