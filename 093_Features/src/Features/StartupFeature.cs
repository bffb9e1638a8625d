using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
using KiMuygnDNr8G6U30Zw;

namespace Features;

/// <summary>
/// Plugin feature the host lists by Name and can always switch on, because IsAvailable never
/// returns false.
/// </summary>
internal sealed class StartupFeature : FeatureBase
{
	public override string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Bootstrapper.n7dN2swQPl<string>(0x0, 0x6A2, 0xFFFF);
		}
	}

	public override bool IsAvailable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Constant true, so no runtime check can hide this feature.
			return true;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static StartupFeature()
	{
		// Runs once before first use of the type, calling both Bootstrapper methods in this order.
		Bootstrapper.jBb4wI0fZs();
		Bootstrapper.RimTMt0be();
	}
}
