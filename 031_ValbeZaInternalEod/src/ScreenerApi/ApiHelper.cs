/*
 * Builds the JSON pieces of a screener query: selectors, comparisons, ranges, crossings, ordering
 * and paging. Each piece is a JObject, either an op with its args or a set of plain fields. Every
 * piece goes through CreateJson, which serializes an anonymous object and then strips null-valued
 * properties, so optional parts simply disappear. Columns given as arguments are written as
 * {column: id} selectors, and other values are written as they are. Query then gathers the pieces
 * under the supported version.
 */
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
		/// Sent as the query's version text, "2.0".
		/// </summary>
		public static readonly Version SupportedApiVersion = new Version(2, 0);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Query(IEnumerable<JToken> selectors, IEnumerable<JToken> filters = null, JToken order = null, JToken page = null)
		{
			// Unset parts are dropped, so Query(selectors) with no filters, order or page yields
			// only version and select.
			return CreateJson(new { version = SupportedApiVersion.ToString(), select = selectors?.ToArray(), filter = filters?.ToArray(), order, page });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JToken Selector4Pages()
		{
			// Sends a count flag of true rather than a page size; the other overload sends the
			// size as the count.
			return CreateJson(new { count = true });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JToken Selector4Pages(int pageSize)
		{
			return CreateJson(new { count = pageSize });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Selector(IColumn indicator)
		{
			return CreateJson(new { column = indicator.Id });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Greater<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, ">", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject GreaterEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, ">=", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Less<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, "<", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject LessEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, "<=", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Equals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, "==", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject NotEquals<TLeftValue, TRightValue>(TLeftValue leftValue, TRightValue rightValue)
		{
			return CreateSimpleOperation(leftValue, "!=", rightValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CreateSimpleOperation<TLeftValue, TRightValue>(TLeftValue leftValue, string operation, TRightValue rightValue)
		{
			// Both sides go through GetAsCoupleValue. For example, Greater(new Column("Price"),
			// 20) yields {op:">", args:[{column:"Price"},20]}.
			return CreateJson(new { op = operation, args = new[] { GetAsCoupleValue(leftValue), GetAsCoupleValue(rightValue) } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object GetAsCoupleValue<T>(T value)
		{
			// A column stands as its selector, anything else as its value.
			if (value is IColumn column)
				return Selector(column);
			// Non-column values are left to the serializer as they are, so numbers, strings and
			// dates keep their JSON types.
			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, double from, double to)
		{
			// The bounds follow the selector in one args list, so Between(col, 30, 55) gives args
			// [{column:...},30,55].
			return CreateJson(new { op = "between", args = new object[] { Selector(indicator), from, to } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, float from, float to)
		{
			return CreateJson(new { op = "between", args = new object[] { Selector(indicator), from, to } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Between(IColumn indicator, DateTime from, DateTime to)
		{
			return CreateJson(new { op = "between", args = new object[] { Selector(indicator), from, to } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject And(params object[] operations)
		{
			// Nested lists of operations (as the crossing conditions give them) join into the one list.
			var args = new List<object>();
			foreach (var operation in operations)
			{
				// JToken and string are excluded even though both are enumerable. This keeps a
				// single JObject condition or a text value whole instead of splitting it into
				// properties or characters.
				if (operation is IEnumerable list && !(operation is JToken) && !(operation is string))
					args.AddRange(list.Cast<object>());
				else
					args.Add(operation);
			}
			return CreateJson(new { op = "and", args });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Like(IColumn indicator, string pattern)
		{
			return CreateJson(new { op = "like", args = new object[] { Selector(indicator), pattern } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject In(IColumn indicator, IEnumerable<string> values)
		{
			return CreateJson(new { op = "in", args = new object[] { Selector(indicator), values.ToArray() } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CrossAbove(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return And(CrossAboveCondition(prevInd1, prevInd2, ind1, ind2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object CrossAboveCondition(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			// An upward cross means the first was at or below the second before and is above it
			// now. For example, 9<=10 before and 11>10 now.
			return new object[] { LessEquals(prevInd1, prevInd2), Greater(ind1, ind2) };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CrossBelow(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			return And(CrossBelowCondition(prevInd1, prevInd2, ind1, ind2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static object CrossBelowCondition(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			// Mirror of the upward cross: at or above before, and below now.
			return new object[] { GreaterEquals(prevInd1, prevInd2), Less(ind1, ind2) };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Cross(IColumn prevInd1, IColumn prevInd2, IColumn ind1, IColumn ind2)
		{
			// Either direction counts, so this is an or of the two and-groups.
			return CreateJson(new { op = "or", args = new[] { CrossAbove(prevInd1, prevInd2, ind1, ind2), CrossBelow(prevInd1, prevInd2, ind1, ind2) } });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject OrderBy(IColumn indicator, bool asc)
		{
			return CreateJson(new { column = indicator.Id, asc });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject Page(int page, int? pageSize = null)
		{
			// Without a size only the page number is sent, so Page(2) gives {page:2}.
			return CreateJson(new { page, size = pageSize });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static JObject CreateJson(object obj)
		{
			var json = JObject.FromObject(obj);
			PatchJToken(json);
			return json;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void PatchJToken(JToken token)
		{
			// Unset parts (a page without a size, a query without an order) are left out of the query.
			foreach (var property in token.Children<JProperty>().ToList())
			{
				if (property.Value.Type == JTokenType.Null)
					property.Remove();
				else
					PatchJToken(property.Value);
			}
			// Array items are walked for their own properties. A null item inside an array is
			// kept, since only properties are removed.
			if (token is JArray array)
				foreach (var item in array)
					PatchJToken(item);
		}
	}
}
