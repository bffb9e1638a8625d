/*
 * Holds an expiration window as day offsets from the current moment, plus a count. It converts to
 * and from the serializable ExpirationsParamsState and tests whether a date falls inside the
 * window.
 */
using System;
using ValbeZa.ChartManager.Options.States;

namespace ValbeZa.ChartManager.Options.Args
{
    public class ExpirationParams
    {
        private readonly int _from;
        private readonly int _to;
        private readonly int _count;

        /// <summary>
        /// Recomputed from DateTime.Now on every call, so the resulting date moves as time passes;
        /// a negative offset points into the past.
        /// </summary>
        internal DateTime GetFromDate()
        {
            return DateTime.Now.AddDays(_from);
        }
        internal DateTime GetToDate()
        {
            return DateTime.Now.AddDays(_to);
        }
        internal int GetCount()
        {
            return _count;
        }
        internal int GetFromValue()
        {
            return _from;
        }
        internal int GetToValue()
        {
            return _to;
        }

        internal ExpirationParams(int count, int from, int to)
        {
            _count = count;
            _from = from;
            _to = to;
        }

        internal ExpirationsParamsState ToState()
        {
            return new ExpirationsParamsState
            {
                Count = _count,
                From = _from,
                To = _to
            };
        }
        public static ExpirationParams FromState(ExpirationsParamsState state)
        {
            return new ExpirationParams(state.Count, state.From, state.To);
        }

        /// <summary>
        /// Both bounds are exclusive, and each call reads the clock twice. With from 0 and to 30, a
        /// date 10 days ahead is in range, while a date 31 days ahead is not.
        /// </summary>
        public bool IsInRange(DateTime dateTime)
        {
            return dateTime < GetToDate() && dateTime > GetFromDate();
        }
    }
}
