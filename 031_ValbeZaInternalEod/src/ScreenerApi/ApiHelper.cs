using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ValbeZa.Internal.Eod.ScreenerApi
{
	public static class ApiHelper
	{
		/// <summary>
		/// Version of the screener API these query builders target; compare it before sending
		/// queries built here.
		/// </summary>
		public static readonly Version SupportedApiVersion = new Version(2, 0);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Query(IEnumerable<JToken> selectors, IEnumerable<JToken> filters = null, JToken order = null, JToken page = null)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JToken Selector4Pages()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JToken Selector4Pages(int pageSize)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Selector(IColumn indicator)
		{
			return null;
		}

		/// <summary>
		/// Comparison builders are generic on both sides, so a column can be compared with a
		/// constant or with another column.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Greater<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject GreaterEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Less<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject LessEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Equals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject NotEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return null;
		}

		/// <summary>
		/// Shared builder for the two-operand comparisons; the operation string is passed through
		/// as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CreateSimpleOperation<TLeftValue, TRightValue>(TLeftValue leftValue, string operation, TRightValue rightValue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetAsCoupleValue<T>(T value)
		{
			return null;
		}

		/// <summary>
		/// Separate double, float and DateTime overloads keep range bounds typed, so callers do not
		/// box or convert them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, double from, double to)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, float from, float to)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, DateTime from, DateTime to)
		{
			return null;
		}

		/// <summary>
		/// Takes params object[], so any mix of built operations can be joined in one call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject And(params object[] operations)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Like(IColumn indicator, string pattern)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject In(IColumn indicator, IEnumerable<string> values)
		{
			return null;
		}

		/// <summary>
		/// A crossing compares two columns at the previous step (prevInd1, prevInd2) and at the
		/// current step (ind1, ind2); keep the four arguments in that order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CrossAbove(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object CrossAboveCondition(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CrossBelow(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object CrossBelowCondition(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Cross(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject OrderBy(IColumn indicator, bool asc)
		{
			return null;
		}

		/// <summary>
		/// pageSize is nullable so a page can be requested without naming a size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Page(int page, int? pageSize = null)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CreateJson(object obj)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PatchJToken(JToken token)
		{
		}
	}
}
