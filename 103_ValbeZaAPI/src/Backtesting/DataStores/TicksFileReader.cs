using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting.DataStores
{
	/// <summary>
	/// Reads a CSV ticks file (plain or .gz): a date (and a time) column, the trade price ("Trade") and, if the file has
	/// them, "Bid", "Ask" and "Volume" columns, each row one tick. CsvBarsParser reads them as bars of one price (the
	/// bid as the high, the ask as the low). Start hands the file's ticks on as the instrument's quotes; Stop ends a
	/// reading under way.
	/// </summary>
	internal sealed class TicksFileReader
	{
		private readonly string _filePath;
		private readonly Action<IInstrument, IList<Level1Quote>> _ticksRead;
		private volatile bool _stopped;

		public TicksFileReader(string filePath, Action<IInstrument, IList<Level1Quote>> ticksRead)
		{
			_filePath = filePath;
			_ticksRead = ticksRead;
		}

		/// <summary>
		/// Reads the file; throws OperationCanceledException when Stop is called meanwhile.
		/// </summary>
		public void Start(IInstrument instrument)
		{
			_stopped = false;
			IList<Bar> rows;
			using (var stream = FileBarsDataStore.OpenFileStream(_filePath))
				rows = new CsvBarsParser().Parse(stream);
			var ticks = new List<Level1Quote>(rows.Count);
			foreach (var row in rows)
			{
				if (_stopped)
					throw new OperationCanceledException();
				ticks.Add(new Level1Quote(instrument, row.Low, row.High, row.Close, 0, 0, Math.Max(0, row.Volume), row.Timestamp, Exchanges.Default));
			}
			_ticksRead(instrument, ticks);
		}

		public void Stop()
		{
			_stopped = true;
		}
	}
}
