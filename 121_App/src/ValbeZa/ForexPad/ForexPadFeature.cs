using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
using QKcdEbvtxo1rV7U3Ha9;

namespace ValbeZa.ForexPad
{
	/// <summary>
	/// Feature entry that reports its name through a static call and always reports itself as
	/// available.
	/// </summary>
	internal sealed class ForexPadFeature : FeatureBase
	{
		#region Methods

		/// <summary>
		/// The name is fetched on every read rather than cached.
		/// </summary>
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return kfnhfGdbnZYsexWWQF.noSRJZdRG(); }
		}

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// No condition is checked here.
				return true;
			}
		}

		#endregion
	} 
}
