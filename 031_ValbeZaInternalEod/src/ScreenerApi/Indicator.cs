using System.Runtime.CompilerServices;


namespace ValbeZa.Internal.Eod.ScreenerApi
{
	/// <summary>
	/// Holds the indicator string as given; default(Indicator) leaves it null.
	/// </summary>
	public struct Indicator : IColumn
	{
		readonly string _value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Indicator(string indicator)
		{
			_value = indicator;
		}

		public string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _value; }
		}
	}
}
