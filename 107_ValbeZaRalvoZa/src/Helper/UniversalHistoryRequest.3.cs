/*
 * Extends HistoryDataRequest with internal accessors for tick data and a start and end time, plus
 * a public callback taking an IDatafeedHistory; every member is marked so the JIT never inlines
 * it.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa.Helper
{
    public class UniversalHistoryRequest : HistoryDataRequest
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DatafeedTicksData GetTicksData()
        {
            return null;
        }

        /// <summary>
        /// The nullable return type lets callers tell an absent start time apart from an actual
        /// DateTime value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DateTime? GetStartTime()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DateTime? GetEndTime()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireCallback(IDatafeedHistory datafeed)
        {
        }
    }
}
