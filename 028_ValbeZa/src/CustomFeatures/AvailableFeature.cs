/*
 * Supplies a feature whose name is fixed and which always reports itself available, both set once
 * by get-only property initializers.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace CustomFeatures
{
    internal sealed class AvailableFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		} = "KeyBoardManagerFeature";

        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get; } = true;
	}
}
