#region Using declarations
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;
#endregion

/// <summary>
/// This namespace holds all indicators and is required. Do not change it.
/// </summary>
namespace ValbeZa.Custom
{
    /// <summary>
    /// Base class for all custom indicators, please add universal methods usable for all your indicators here.
    /// </summary>
    public abstract partial class Indicator : IndicatorBase
    {
        /// <summary>
        /// NoInlining keeps each helper as its own call, so the JIT never folds its body into a
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::ValbeZa.Custom.RangeIndicator RangeIndicator(global::ValbeZa.Plugins.IDataSeries input, int period)
        {
            return CachedCalculationUnits.GetCachedIndicator<global::ValbeZa.Custom.RangeIndicator>(input, i => i.Period == period, i => i.Period = period);
        }

        /// <summary>
        /// This overload takes no input series; the other overload adds one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::ValbeZa.Custom.RelativePerformance RelativePerformance(global::ValbeZa.Plugins.IInstrument relativeInstrument)
        {
            return RelativePerformance(InSeries, relativeInstrument);
        }

        /// <summary>
        /// Same helper as the one above, but it also takes an explicit input series that is set
        /// against relativeInstrument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public global::ValbeZa.Custom.RelativePerformance RelativePerformance(global::ValbeZa.Plugins.IDataSeries input, global::ValbeZa.Plugins.IInstrument relativeInstrument)
        {
            return CachedCalculationUnits.GetCachedIndicator<global::ValbeZa.Custom.RelativePerformance>(input, i => i.RelativeInstrument == relativeInstrument, i => i.RelativeInstrument = relativeInstrument);
        }
    }
}
