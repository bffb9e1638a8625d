/*
 * A non-generic comparer that ranks every pair of objects as equal by returning 0.
 */
using System.Collections;

namespace ValbeZa.Helper
{
    public class ObjectsComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return 0;
        }
    }
}
