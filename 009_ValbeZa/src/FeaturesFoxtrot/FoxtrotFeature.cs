#nullable disable
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace FeaturesFoxtrot
{
	/// <summary>
	/// Sealed and internal; the platform's feature system picks this descriptor up through
	/// FeatureBase.
	/// </summary>
	internal sealed class FoxtrotFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The display name comes from the translator key, so it follows the active
				// language.
				return Translator("Qrqtny7ulib0mWD0F4e");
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
