/*
 * An alert tied to a time: occurrence and last occurrence, iteration count and type, performed
 * flag, reason and chart display options.
 */
using System;

using ValbeZa.Plugins.Xml.Alerts;

namespace ValbeZa.Plugins
{
	public interface ITimeAlert : IAlert
	{
		DateTime OccurrenceDateTime { get; }
		DateTime LastOccurrenceTime { get; set; }
		int Iteration { get; }
		IterationType IterationType { get; }
		bool Performed { get; }
		string Reason { get; }
		
		ITimeAlertChartOptions ChartOptions { get; }
	}
}
