using System.Collections;

namespace ComparerAdapters
{
    /// <summary>
    /// Wrapper Class for Reverse Comparer
    /// </summary>
    internal class ReversedComparer
        :
        IComparer
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="comparer">comparer</param>
        public ReversedComparer(System.Collections.IComparer comparer)
        {
            this._comparer = comparer;
        }

        public int Compare(object x, object y)
        {
            // Swapping the arguments reverses the order without negating the result. If the inner
            // comparer puts a before b, this one puts b before a.
            return _comparer.Compare(y, x);
        }

        private readonly System.Collections.IComparer _comparer;
    }
}
