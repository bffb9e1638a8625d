#nullable disable
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeaturesGolf
{
	/// <summary>
	/// Sealed and internal; the platform's feature system picks this descriptor up through
	/// FeatureBase.
	/// </summary>
	internal sealed class GolfFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The display name comes from the translator key, so it follows the active
				// language.
				return Translator("6U5Y9W7aTfysQQ0FjWK");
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
