/*
 * An IThrottling built from a maximum item count and a time interval. It keeps a queue of DateTime
 * values alongside them. CanPush answers whether an item may go ahead, and FreeQueue takes the
 * current time.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Helper.Dispatchers
{
    public sealed class ItemsPerIntervalThrottling : IThrottling
    {
        private readonly Queue<DateTime> queue = new Queue<DateTime>();
        private readonly int length;
        private readonly TimeSpan interval;

        public int MaxItems { get { return 0; } }
        public TimeSpan Interval { get { return interval; } }

        public ItemsPerIntervalThrottling(int maxItems, TimeSpan interval)
        {
        }

        public bool CanPush(IInvocationItem invocationItem)
        {
            return true;
        }

        private void FreeQueue(DateTime dateTimeNow)
        {
        }
    }
}
