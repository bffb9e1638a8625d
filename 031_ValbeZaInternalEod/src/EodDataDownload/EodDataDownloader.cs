using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Columns;
using ValbeZa.Plugins;
using CsvHelper;


namespace EodDataDownload
{
	internal sealed class EodDataDownloader
	{
		private readonly ICore _core;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EodDataDownloader(ICore core)
		{
			_core = core;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IList<IList<object>> ParseCsv(string csv, IList<Column> columns, IList<IInstrument> instruments, out int errorCount)
		{
			// An out parameter must be assigned on every path, so it is set to zero before
			// anything else runs.
			errorCount = 0;
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CsvReader CreateCsvReader(TextReader reader)
		{
			return null;
		}
	}
}
