using System;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Parameters that describe which fundamental indicator data must be loaded
	/// </summary>
	public class GetFundamentalIndicatorParams
	{
		/// <summary>
		/// Indicator name, can't be null
		/// </summary>
		public string IndicatorName { get; set; }

		/// <summary>
		/// Instrument for that indicator data must be loaded
		/// </summary>
		public IInstrument Instrument { get; set; }

		/// <summary>
		/// Financial period is used to filter indicator data, if a null value is passed, it is considered to be no filter by financial period
		/// </summary>
		public FinancialPeriod? FinancialPeriod { get; set; }

		/// <summary>
		/// From date is used to filter indicator data, if a null value is passed, it is considered to be no filter by date
		/// </summary>
		public DateTime? FromDate { get; set; }

		/// <summary>
		/// To date is used to filter indicator data, if a null value is passed, it is considered to be no filter by date
		/// </summary>
		public DateTime? ToDate { get; set; }

		#region Constructor

		/// <summary>
		/// Only the indicator name and instrument are required; leaving the period and both dates
		/// null loads data with no period or date filter.
		/// </summary>
		public GetFundamentalIndicatorParams(string indicatorName, IInstrument instrument, FinancialPeriod? financialPeriod = null, DateTime? fromDate = null, DateTime? toDate = null)
		{
			// Values are stored as passed, with no null check on the name or instrument and no
			// check that FromDate precedes ToDate.
			IndicatorName = indicatorName;
			Instrument = instrument;
			FinancialPeriod = financialPeriod;
			FromDate = fromDate;
			ToDate = toDate;
		}

		#endregion
	}
}
