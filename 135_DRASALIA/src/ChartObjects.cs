using System;
using System.Collections.Generic;

namespace DRASALIA
{
    /// <summary>
    /// The objects on a chart or panel in paint order; objects that want to know get told when
    /// they are added to or removed from a panel.
    /// </summary>
    public class ChartObjects<T> : List<T>
    {
        /// <summary>
        /// The panel whose objects these are; null for the chart's own objects.
        /// </summary>
        internal ChartPanel Panel;

        public new void Add(T item)
        {
            base.Add(item);
            if (Panel != null)
                (item as IChartObjectsNotifyReceiver)?.OnAdded(Panel);
        }

        public new bool Remove(T item)
        {
            if (!base.Remove(item))
                return false;
            if (Panel != null)
                (item as IChartObjectsNotifyReceiver)?.OnRemoved(Panel);
            return true;
        }

        public bool AddUnique(T item)
        {
            if (Contains(item))
                return false;
            Add(item);
            return true;
        }

        /// <summary>
        /// Runs the action on the price objects among the items from index from to index to.
        /// </summary>
        public void Test(int from, int to, Action<IChartPriceObject> action)
        {
            for (int i = Math.Max(0, from); i < Count && i <= to; i++)
                if (this[i] is IChartPriceObject o)
                    action(o);
        }
    }
}
