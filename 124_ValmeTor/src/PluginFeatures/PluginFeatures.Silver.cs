using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace PluginFeatures
{
	internal sealed class UnnamedFeature : FeatureBase
	{
		#region Properties

		public override string Name
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				// Display name is read from text resources on each access, never cached here.
				return FeatureText.GetName();
			}
		}

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Always true, so the feature is offered unconditionally, with no license or state
                // check.
                return true;
            }
        }

        #endregion
	}
}
