/*
 * A feature that is always available and takes its name from a call into PluginRuntime.
 */
namespace App.Plugins.Features
{
    using ValbeZa.Plugins.Features;

    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                return KL9KvBc0CmQ8YBoC3t3.PluginRuntime.Y40ndmBZFQ();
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
        /// Runs once, before the type is first used, so both PluginRuntime calls precede any Name
        /// read; this first result is discarded.
        /// </summary>
        static DefaultFeature()
        {
            KL9KvBc0CmQ8YBoC3t3.PluginRuntime.Y40ndmBZFQ();
            KL9KvBc0CmQ8YBoC3t3.PluginRuntime.dB2n6uCCVV();
        }
    }
}
