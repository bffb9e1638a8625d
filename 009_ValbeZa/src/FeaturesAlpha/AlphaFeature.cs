#nullable disable
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeaturesAlpha
{
	/// <summary>
	/// Sealed and internal; the platform's feature system picks this descriptor up through
	/// FeatureBase.
	/// </summary>
	internal sealed class AlphaFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The display name comes from the translator key, so it follows the active
				// language.
				return Translator("SNeO7K7rjaZjD9KjSJS");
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
