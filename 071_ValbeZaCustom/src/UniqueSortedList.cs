using System;
using System.Collections.Generic;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Price levels kept sorted in ascending order, each value once: adding a value already in the
    /// list leaves it unchanged.
    /// </summary>
    public class UniqueSortedList : ICloneable
    {
        private readonly List<double> _values = new List<double>();

        public int Count
        {
            get { return _values.Count; }
        }

        public IList<double> Values
        {
            get { return _values.AsReadOnly(); }
        }

        public void Add(double value)
        {
            int index = _values.BinarySearch(value);
            if (index < 0)
                _values.Insert(~index, value);
        }

        public double[] ToArray()
        {
            return _values.ToArray();
        }

        public object Clone()
        {
            UniqueSortedList clone = new UniqueSortedList();
            clone._values.AddRange(_values);
            return clone;
        }
    }
}
