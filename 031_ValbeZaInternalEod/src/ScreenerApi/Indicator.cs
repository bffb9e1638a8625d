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

		/// <summary>The condition that the indicator is less than the value.</summary>
		public Newtonsoft.Json.Linq.JObject Less<TValue>(TValue value)
		{
			return ApiHelper.Less(this, value);
		}

		/// <summary>The condition that the indicator is greater than the value.</summary>
		public Newtonsoft.Json.Linq.JObject Greater<TValue>(TValue value)
		{
			return ApiHelper.Greater(this, value);
		}
	}
}
