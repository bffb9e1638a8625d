/*
 * A generic List that also implements IATSimpleCollection, with List's empty, capacity and
 * copy-from-sequence constructors.
 */
namespace ValbeZa.Plugins
{
	using System.Collections.Generic;

	/// <typeparam name="T">type of list</typeparam>
	public class ATSimpleCollection<T> : List<T>, IATSimpleCollection<T>
	{
		public ATSimpleCollection()
		{ }

		public ATSimpleCollection(int capacity)
			: base(capacity)
		{ }

		public ATSimpleCollection(IEnumerable<T> collection)
			: base(collection)
		{ }
	}
}
