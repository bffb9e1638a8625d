#nullable disable
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeaturesHotel
{
	/// <summary>
	/// Sealed and internal; the platform's feature system picks this descriptor up through
	/// FeatureBase.
	/// </summary>
	internal sealed class HotelFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The display name comes from the translator key, so it follows the active
				// language.
				return Translator("B9hFGd7wHj2ykSkkftQ");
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
