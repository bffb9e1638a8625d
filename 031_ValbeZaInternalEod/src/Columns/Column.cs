using System.Collections.Generic;
using ValbeZa.Plugins;
using CsvHelper;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.Columns
{
	public abstract class Column
	{
		public virtual string Id { get; }
		public virtual string IndicatorId { get; }
		public virtual JObject Selector { get; }

		/// <summary>
		/// Default returns the raw text unchanged; subclasses may convert it using the other
		/// columns and the reader.
		/// </summary>
		public virtual object ParseData(ICore core, IList<Column> columns, Column column, CsvReader reader, string data)
		{
			return data;
		}
	}
}
