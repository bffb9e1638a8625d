/*
 * Declares a feature that always reports itself as available and gives no name, by overriding two
 * FeatureBase properties.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace FeatureExtras
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		#region Generated properties
		
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Callers that read Name get null, not an empty string.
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

		#endregion
	}
}
