using System.Collections.Generic;
using ValbeZa.Internal.Eod.ScreenerApi;
using ValbeZa.Plugins;
using CsvHelper;
using Newtonsoft.Json.Linq;

namespace ValbeZa.Internal.Eod.Columns
{
	public abstract class Column
	{
		/// <summary>
		/// The server's name of the column: by default the class's name.
		/// </summary>
		public virtual string Id => GetType().Name;
		public virtual string IndicatorId => Id;
		public virtual JObject Selector => ApiHelper.Selector(new ScreenerApi.Column(Id));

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
