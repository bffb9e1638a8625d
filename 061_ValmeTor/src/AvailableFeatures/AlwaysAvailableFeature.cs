using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ValmeTor.Base;
using ValmeTor.PreferenceManager;
using ValbeZa.Plugins;
using ValbeZa.Custom;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins.Features;

namespace AvailableFeatures
{
	/// <summary>
	/// Feature entry whose values never vary: it always reports available and gives no name of its
	/// own.
	/// </summary>
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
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
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Constant true, so this feature is never switched off.
				return true;
			}
		}
	}
}
