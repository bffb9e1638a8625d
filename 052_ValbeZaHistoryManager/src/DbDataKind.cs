/*
 * Three data kinds as enum values: bars, ticks and bar updates.
 */
namespace ValbeZa.HistoryManager
{
	internal enum DbDataKind
	{
		Bars,
		Ticks,
		BarUpdates
	}
}
