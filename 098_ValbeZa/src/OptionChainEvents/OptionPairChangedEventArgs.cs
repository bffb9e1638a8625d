/*
 * Carries a strike-range change to handlers as an immutable bundle. It holds the range before and
 * after the change, an integer index, and the filter parameters in effect. All four are set once
 * by the constructor and read back through getters.
 */
using System;
using ValbeZa.ChartManager.Options.Args;
using StrikeRangeEvents;

namespace OptionChainEvents
{
    internal class OptionPairChangedEventArgs : EventArgs
    {
        private readonly OptionFilterParamsChangedEventArgs _filterArgs;
        private readonly StrikeRangeChangedArgs _previousPair;
        private readonly StrikeRangeChangedArgs _currentPair;
        private readonly int _changeIndex;
        public OptionFilterParamsChangedEventArgs GetFilterArgs()
        {
            return _filterArgs;
        }
        internal StrikeRangeChangedArgs GetPreviousPair()
        {
            return _previousPair;
        }
        internal StrikeRangeChangedArgs GetCurrentPair()
        {
            return _currentPair;
        }
        internal int GetChangeIndex()
        {
            return _changeIndex;
        }
        /// <summary>
        /// Stores its arguments without checks, so any of them may be null, and the matching getter
        /// then returns null.
        /// </summary>
        internal OptionPairChangedEventArgs(
             StrikeRangeChangedArgs previousPair, StrikeRangeChangedArgs currentPair, int changeIndex, OptionFilterParamsChangedEventArgs filterArgs)
        {
            _previousPair = previousPair;
            _currentPair = currentPair;
            _changeIndex = changeIndex;
            _filterArgs = filterArgs;
        }
    }
}
