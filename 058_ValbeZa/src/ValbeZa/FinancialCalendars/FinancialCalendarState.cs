using System.Collections.Generic;

namespace ValbeZa.FinancialCalendars
{
	/// <summary>
	/// Saved calendar view settings: the selected calendar type and its column widths.
	/// </summary>
	public class FinancialCalendarState
	{
		public CalendarType CalendarType
		{
			get;
			set;
		}

		/// <summary>
		/// The source the calendar's releases are filtered to: its currency.
		/// </summary>
		public string SourceURL
		{
			get;
			set;
		}

		/// <summary>
		/// Null until set.
		/// </summary>
		public List<float> CalendarsDataColumnWidth
		{
			get;
			set;
		}
	}
}
