/*
 * Turns the filter entries of a set's parameters into one query-language string. Each entry's JSON
 * tree of op and args is walked recursively. An "and" node flattens into the outer comma list, and
 * an "or" node becomes or(...) with its parts separated by semicolons. Every other node becomes
 * left->name(arguments).
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;


namespace ValbeZa.Internal.Eod.Parameters
{
	public abstract class FilterParametersSet
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FilterParametersSet()
		{
		}

		public abstract IEnumerable<FilterParameter> GetAllParameters();

		/// <summary>
		/// The filter entries of the parameters that are set, in the query language's form
		/// Column->operation(arguments), joined by commas, e.g. Price->greater(20),Rsi14->between(30,55).
		/// </summary>
		public string ConvertToOqlRepresentations()
		{
			return string.Join(",", GetAllParameters()
				.Select(p => p.FilterEntry)
				.Where(entry => entry != null)
				.Select(ToOql));
		}

		static readonly Dictionary<string, string> OqlOperations = new Dictionary<string, string>
		{
			{ ">", "greater" }, { ">=", "greaterEquals" }, { "<", "less" }, { "<=", "lessEquals" }, { "==", "equals" }, { "!=", "notEquals" },
		};

		static string ToOql(JToken entry)
		{
			var operation = (string)entry["op"];
			var args = entry["args"].ToList();
			if (operation == "and")
				return string.Join(",", args.Select(ToOql));
			if (operation == "or")
				return $"or({string.Join(";", args.Select(ToOql))})";
			var name = OqlOperations.TryGetValue(operation, out var oqlName) ? oqlName : operation;
			// The first argument is the left side and the rest follow in the parentheses, with
			// array arguments spread out. For example,
			// {op:"in",args:[{column:"Exchange"},["A","B"]]} gives Exchange->in("A","B").
			return $"{ToOqlValue(args[0])}->{name}({string.Join(",", args.Skip(1).SelectMany(a => a is JArray list ? list.ToList() : new List<JToken> { a }).Select(ToOqlValue))})";
		}

		static string ToOqlValue(JToken value)
		{
			if (value is JObject selector)
				return (string)selector["column"];
			switch (value.Type)
			{
				case JTokenType.String:
					return $"\"{value}\"";
				case JTokenType.Date:
					return $"\"{(System.DateTime)value:yyyy-MM-dd}\"";
				default:
					// Numbers and booleans use invariant text, lowercased so that True becomes
					// true; 20.5 stays 20.5.
					return System.Convert.ToString(((JValue)value).Value, CultureInfo.InvariantCulture).ToLowerInvariant();
			}
		}
	}
}
