/*
 * Defines a sealed feature with a null Name and an IsAvailable that returns true.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using haIOYc8ueouW5inJ1IQ;

namespace TradingFeatures
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override String Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Callers that read Name get null and must handle it.
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// The runtime runs this once, before the type is first used, so both Bootstrap calls
        /// happen in this order ahead of any Name or IsAvailable read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static DefaultFeature()
        {
            Bootstrap.MbZ82Ik0Eo();
            Bootstrap.rni8IJVckM();
        }
    }
}
