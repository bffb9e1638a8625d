/*
 * Wraps a column id for queries, and ApiHelper writes it as a {column: id} selector.
 */
using System.Runtime.CompilerServices;


namespace ValbeZa.Internal.Eod.ScreenerApi
{
	public struct Column : IColumn
	{
		readonly string _value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Column(string id)
		{
			_value = id;
		}

		public string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _value; }
		}
	}
}
