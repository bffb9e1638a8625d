/*
 * A List<T> that can also be built from one item, so a single value and a collection share one
 * type.
 */
using System.Collections.Generic;

namespace ValbeZa.Tradier.Commands
{
    public class DTOWrapper<T> : List<T>
    {

        public DTOWrapper()
        {

        }

        public DTOWrapper(T value)
        {
            // This wraps one value as a list with one element.
            base.Add(value);
        }

        public DTOWrapper(IEnumerable<T> collection) : base(collection)
        {
        }
    }
}
