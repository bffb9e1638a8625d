/*
 * Abstract report base whose static constructor calls Bootstrapper.Initialize and then fills a
 * fixed table of five section titles. Its handle check and its nested section filter both return
 * true for any input.
 */
using System;
using System.Runtime.CompilerServices;
using Startup;

namespace TradeReports
{
	internal abstract class TradeReport : ReportBase
	{
		private sealed class SectionFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SectionFilter()
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool MatchesSection(string s)
			{
				return true;
			}

			public string SectionName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TradeReport()
		{
			// This call runs once per type, before the titles table is assigned.
			Bootstrapper.Initialize();
			TradeSectionTitles = new string[]
			{
				"Trades",
				"Transactions",
				"Operación",
				"Сделки",
				"取引"
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool CheckHandle(IntPtr handle)
		{
			return true;
		}

		private static readonly string[] TradeSectionTitles;
	}
}
