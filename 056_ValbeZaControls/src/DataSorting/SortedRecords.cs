/*
 * Pairs a value and a name, kept in read-only fields set by the constructor, with two public
 * ArrayLists, SortedItems and PendingItems, which start out null.
 */
using System.Collections;

namespace DataSorting
{
    internal class SortedRecords
    {
        private readonly object _value;
        private readonly string _name;

        public ArrayList SortedItems;
        public ArrayList PendingItems;

        public SortedRecords(object value, string name)
        {
            _value = value;
            _name = name;
        }

        public string Name => null;

        public object Value => null;

        public void SortItems(IComparer comparer)
        {
        }
    }
}
