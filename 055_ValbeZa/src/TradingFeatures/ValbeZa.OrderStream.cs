/*
 * Supplies a feature that always reports itself available and takes its name from CreateLabel,
 * which returns null.
 */
namespace TradingFeatures
{
    using ValbeZa.Plugins.Features;

    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name

        {
            get
            {
                return CreateLabel();
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// NoInlining stops the JIT from folding this method into callers, so the Name getter makes
        /// a real call to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string CreateLabel()
        {
            return null;
        }
    }
}
