/*
 * Models a keyed group that has display text, a list of items and a list of subgroups. Its helpers
 * sort items either with a reversed comparer or by their default ordering, and sort subgroups
 * either by their own ordering or through ColumnSortComparer in either direction.
 */
using System.Collections;
using ItemCollections;
using Sorting;
using ComparerAdapters;

namespace ListModels
{
    /// <summary>
    /// Group of items with sub-groups
    /// </summary> 
    internal class ItemGroupData
    {
        public ItemGroupData(object key, string text)
        {
            this._key = key;
            this._text = text;
        }


        /// <summary>
        /// Public fields that stay null until a caller assigns them, and every sort method here
        /// dereferences them.
        /// </summary>
        public ArrayList Items;
        public ArrayList SubGroups;

        public string Text => _text;

        public object Key => this._key;

        // Reverse Icomparable to Comparer
        public void SortItems(System.Collections.IComparer icmp)
        {
            // Wrapping the comparer reverses the result, so a comparer that sorts ascending
            // produces a descending item list.
            this.Items.Sort(new ReversedComparer(icmp));
        }

        private void SortSubGroups()
        {
            // Sort relies on each element's IComparable, so every subgroup must implement it.
            ArrayList.Adapter(this.SubGroups).Sort();
        }

        private void SortSubGroupsAscending()
        {
            this.SubGroups.Sort
                (
                    new ColumnSortComparer
                    (
                        this.SubGroups.Count,
                        System.ComponentModel.ListSortDirection.Ascending));
        }

        private void SortSubGroupsDescending()
        {
            this.SubGroups.Sort
                (
                    new ColumnSortComparer
                    (
                        this.Items.Count,
                        System.ComponentModel.ListSortDirection.Descending));
        }

        private void SortItemsDefault()
        {
            //
            // .NET Based Sorting
            //
            this.Items.Sort();
        }

        private readonly object _key;

        private readonly string _text;
    }
}
