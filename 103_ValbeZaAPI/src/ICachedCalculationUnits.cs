using System;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Interface for CachedCalculationUnits class
    /// </summary>
    public interface ICachedCalculationUnits : IDisposable
    {
        /// <summary>
        /// Returns cached indicator, that doesn't have plottable output
        /// </summary>
        T GetCachedIndicator<T>(IDataSeries input) where T : IndicatorBase;
        /// <summary>
        /// Returns cached indicator, that doesn't have plottable output 
        /// and fits specified condition
        /// </summary>
        T GetCachedIndicator<T>(IDataSeries input, Predicate<T> condition) where T : IndicatorBase;
        /// <summary>
        /// Returns cached indicator, that doesn't have plottable output, 
        /// fits specified condition and is initialized with given Initializer
        /// </summary>
        T GetCachedIndicator<T>(IDataSeries input, 
            Predicate<T> condition, 
            Action<T> initializer)
            where T : IndicatorBase;
        /// <summary>
        /// Returns cached scan condition - common for strategies
        /// </summary>
        ScanBase GetCachedCondition(string conditionName, IDataSeries input);
        /// <summary>
        /// Returns cached ScriptedCondition
        /// </summary>
        ScriptedConditionBase GetCachedScriptedCondition(string scName, IDataSeries input);

        /// <summary>
        /// Add indicator - that doesn't have plottable outputs - to cache, so it will be returned by GetCachedIndicator method
        /// </summary>
        void AddIndicator2Cache(IndicatorBase indicator);

        /// <summary>
        /// Add plotable condition ( for scripted condition, use overloaded method ) - to cache, so it will be returned by GetCachedCondition method.
        /// Not plotable condition also could to be added for reducing workload.
        /// </summary>
        void AddCondition2Cache(ScanBase scan);

        /// <summary>
        /// Add scripted condition  to cache, so it will be returned by GetCachedScriptedCondition method
        /// </summary>
        void AddScriptedCondition2Cache(ScriptedConditionBase condition);
    }
}
