/*
 * A sealed sharing feature that supplies its own Name and IsAvailable overrides of the FeatureBase
 * members.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
namespace ZendaRia.Features.Sharing
{
	internal sealed class SecondaryFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}
	}
}
