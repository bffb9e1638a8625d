/*
 * Event arguments that carry a backtesting state and an exception. Both are stored once in the
 * constructor and exposed read-only, and neither is checked, so either may be null.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Backtesting
{
    public class BacktestingStateEventArgs : EventArgs
    {
        private readonly BacktestingState state;
        
        private readonly Exception exception;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BacktestingStateEventArgs(BacktestingState state, Exception exception)
        {
            this.state = state;
            this.exception = exception;
        }

        public BacktestingState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return state; }
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return exception; }
        }
    }
}
