/*
 * Defines a feature that always reports itself available, while its name, like the static helper's
 * result, is null.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;

namespace Features.Indicators
{

	internal sealed class PlaceholderFeature: FeatureBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ResolveNullString()
		{
			return null;
		}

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
			// NoInlining keeps this getter a real call rather than letting callers fold in the
			// constant.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}

}
