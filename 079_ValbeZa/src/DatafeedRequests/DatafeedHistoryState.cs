/*
 * Carries the parameters and progress of one historical data request as mutable properties: the
 * contract, symbol, exchange, end time, duration, expected bar count, an opaque payload and an
 * enabled flag. Several properties are aliases over one backing field, so a write through either
 * name is seen through both.
 */
using System;
using ValbeZa.Plugins;
using IBApi;
using ValbeZa.Text;

namespace DatafeedRequests
{
	internal sealed class DatafeedHistoryState
	{
		private int barCount;

		private object tag;

		private Contract targetContract;

		private DateTime endTime;

		private string symbol;

		private string exchange;

		private int duration;

		private object payload;

		private bool isEnabled;

		public int BarCount
		{
			get { return barCount; }
			set { barCount = value; }
		}

		/// <summary>
		/// Shares the tag field with Tag, so setting either overwrites the other; reading this
		/// yields null whenever Tag holds anything but a DatafeedHistoryRequest, because of the as
		/// cast.
		/// </summary>
		public DatafeedHistoryRequest Request
		{
			get { return tag as DatafeedHistoryRequest; }
			set { tag = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public Contract TargetContract
		{
			get { return targetContract; }
			set { targetContract = value; }
		}

		public DateTime EndTime
		{
			get { return endTime; }
			set { endTime = value; }
		}

		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}

		public string Exchange
		{
			get { return exchange; }
			set { exchange = value; }
		}

		public int Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public object Payload
		{
			get { return payload; }
			set { payload = value; }
		}

		public bool IsEnabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		/// <summary>The contract the state's events are about (its target contract).</summary>
		public Contract Contract
		{
			// Uses the same field as TargetContract, so the two always return the same contract.
			get { return targetContract; }
			set { targetContract = value; }
		}

		/// <summary>How many bars the request expects (its bar count).</summary>
		public int ExpectedCount
		{
			// Uses the same field as BarCount, so a change through either name shows in both.
			get { return barCount; }
			set { barCount = value; }
		}

		/// <summary>Whether the state is a trade event (trades rather than quotes).</summary>
		public bool IsTrade { get; set; }
	}
}
