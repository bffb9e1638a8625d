/*
 * A feature whose name and label getters return null while it always reports itself as available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace TradingFeatures
{
	internal sealed class CustomFeature : FeatureBase
	{
		/// <summary>
		/// NoInlining here and on each getter keeps every call an actual method call rather than
		/// being copied into its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLabel()
		{
			return null;
		}

		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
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
