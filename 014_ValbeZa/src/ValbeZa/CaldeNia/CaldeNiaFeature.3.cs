using ValbeZa.Plugins.Features;
using Protection;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace ValbeZa.CaldeNia
{
	/// <summary>
	/// Plugin Feature for ValbeZa
	/// </summary>
	public class CaldeNiaFeature : FeatureBase
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static CaldeNiaFeature()
		{
			ProtectionRuntime.Initialize();
			ProtectionRuntime.InitializeResources();
		}

		/// <summary>
		/// Feature name.
		/// </summary>
		public override string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return null; } }

		/// <summary>
		/// Is feature available? Whether ValbeZa should load it
		/// </summary>
		public override bool IsAvailable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return true; } }
	}
}
