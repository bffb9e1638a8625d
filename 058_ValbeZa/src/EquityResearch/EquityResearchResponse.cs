/*
 * Gathers three separately obtained results: an EarningsPage, a list of InstrumentInfo records and
 * a list of KeyMetricsEntry records. The fields are private, have no JSON attributes and are
 * reached only through get and set methods, so Json.NET would not fill this class and code must
 * call the setters. Each getter returns null until its setter has run.
 */
using System.Collections.Generic;
using EarningsCalendar;
using InstrumentData;
using KeyMetricsData;

namespace EquityResearch
{
	internal sealed class EquityResearchResponse
	{
		private EarningsPage earningsPage;

		private List<InstrumentInfo> earningsEntries;

		private List<KeyMetricsEntry> keyMetricsEntries;

		public EarningsPage GetEarningsPage()
		{
			return this.earningsPage;
		}

		public void SetEarningsPage(EarningsPage value)
		{
			this.earningsPage = value;
		}

		public List<InstrumentInfo> GetEarningsEntries()
		{
			return this.earningsEntries;
		}

		public void SetEarningsEntries(List<InstrumentInfo> value)
		{
			this.earningsEntries = value;
		}

		public List<KeyMetricsEntry> GetKeyMetricsEntries()
		{
			return this.keyMetricsEntries;
		}

		public void SetKeyMetricsEntries(List<KeyMetricsEntry> value)
		{
			this.keyMetricsEntries = value;
		}
	}
}
