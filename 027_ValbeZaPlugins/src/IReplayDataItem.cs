/*
 * Describes one stored replay recording: id, name, state, time span, database name and
 * instruments. Only ReplayStart and AskBidExists can be set through this interface.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IReplayDataItem
	{
		Guid Id { get; }

		string Name { get; }

		ReplayDataState State { get; }

		DateTime TimeFrom { get; }

		DateTime TimeTo { get; }

		string DbName { get; }

		DateTime ReplayStart { get; set; }

		int ReplaySpeed { get; }

		string Comment { get; }

		IEnumerable<Instrument> Instruments { get; }

		bool AskBidExists { get; set; }

	}
}
