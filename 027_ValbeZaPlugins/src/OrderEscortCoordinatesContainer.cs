/*
 * Keeps order escort positions per chart form id in a SortedList ordered by id, with lookups by id
 * or by index and setters that create or update an entry. GetLeft and GetTop fall back to 0 for a
 * form with no stored position.
 */
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class OrderEscortCoordinatesContainer
    {
        #region Properties
        private SortedList _coordinates = new SortedList();
        #endregion

        #region Methods
        public void Add(OrderEscortCoordinates coordinate)
        {
            // Replaces any entry already stored under the same id; a null ChartFormId throws.
            _coordinates[coordinate.ChartFormId] = coordinate;
        }

        public void Remove(string chartFormId)
        {
            _coordinates.Remove(chartFormId);
        }

        public OrderEscortCoordinates Get(string chartFormId)
        {
            // The SortedList indexer yields null for an unknown id, so this returns null instead
            // of throwing.
            return _coordinates[chartFormId] as OrderEscortCoordinates;
        }

        public int GetLeft(string chartFormId)
        {
            var coordinate = Get(chartFormId);

            if (coordinate == null)
                return 0;

            return coordinate.Left;
        }

        public int GetTop(string chartFormId)
        {
            var coordinate = Get(chartFormId);

            if (coordinate == null)
                return 0;

            return coordinate.Top;
        }

        public void SetCoordinates(string chartFormId, int left, int top)
        {
            var containsElement = _coordinates.ContainsKey(chartFormId);
            if (containsElement)
            {
                // Updates the stored object in place, so anyone holding it from Get sees the new
                // position.
                var orderEscortCoordinates = _coordinates[chartFormId];
                ((OrderEscortCoordinates) orderEscortCoordinates).Left = left;
                ((OrderEscortCoordinates) orderEscortCoordinates).Top = top;
            }
            else
            {
                _coordinates.Add(chartFormId, new OrderEscortCoordinates(chartFormId, left, top));
            }
        }

        /// <summary>
        /// The index follows the sorted order of the ids, not the order of insertion; an index out
        /// of range throws ArgumentOutOfRangeException.
        /// </summary>
        public OrderEscortCoordinates Get(int index)
        {
            return (OrderEscortCoordinates)_coordinates.GetByIndex(index);
        }

        public int Count()
        {
            return _coordinates.Count;
        }

        public void Clear()
        {
            _coordinates.Clear();
        }
        #endregion
    }
}
