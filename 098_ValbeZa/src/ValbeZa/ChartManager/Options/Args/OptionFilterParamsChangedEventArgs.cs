/*
 * Wraps a predicate over ICallPutOptionPair so a changed option filter can be passed along; the
 * delegate is stored unchecked and returned unchanged.
 */
using System;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.ChartManager.Options.Args
{
    public class OptionFilterParamsChangedEventArgs
    {
        private readonly Func<ICallPutOptionPair, bool> _condition;
        internal Func<ICallPutOptionPair, bool> GetCondition()
        {
            return _condition;
        }
        internal OptionFilterParamsChangedEventArgs(Func<ICallPutOptionPair, bool> condition)
        {
            _condition = condition;
        }
    }
}
