using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace ValbeZa.CaldeNia
{
	public class CaldeNiaFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return StartupHelper.GetString(69313);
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CaldeNiaFeature()
		{
			StartupHelper.Initialize();
			StartupHelper.InitializeRuntime();
		}
	}
}
