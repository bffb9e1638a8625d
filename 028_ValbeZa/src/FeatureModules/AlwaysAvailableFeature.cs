#region Using Directives

using ValbeZa.Plugins.Features;

#endregion

namespace FeatureModules
{
    internal sealed class AlwaysAvailableFeature: FeatureBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static AlwaysAvailableFeature()
        {
			// Both support calls run once, in this order, before any member of this type is first
			// used, so the lookup in Name finds the runtime support already set up.
			RuntimeSupport2.InitializerHelper.hJt4nXnSFe();
			RuntimeSupport2.InitializerHelper.aKh4ZOFkhE();
        }

        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
			{ 
				// The name is looked up by index 0 on every read and is never cached here.
				return RuntimeSupport2.InitializerHelper.I5XtPoRsN(0);
			}
        }

        public override bool IsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
			{ 
				// No condition is checked, so this feature is always offered.
				return true;
			}
        }

    }
}
