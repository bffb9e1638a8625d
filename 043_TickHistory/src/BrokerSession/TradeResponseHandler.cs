/*
 * Holds order records in a string-keyed dictionary and answers broker order responses and account
 * checks with a boolean; every check and handler shown here returns true.
 */
using System.Collections.Generic;
using fxcore2;

namespace BrokerSession
{
	internal class TradeResponseHandler
	{
		private readonly Dictionary<string, OrderRecord> records;

		public void AddRecord(OrderRecord record)
		{
		}

		public bool HandleOrderResponse(string requestId, O2GResponse response)
		{
			return true;
		}

		public bool ValidateAccount(string accountId, string orderId)
		{
			return true;
		}

		public void ClearRecords()
		{
		}

		private bool ProcessResponse(string accountId, string orderId, O2GResponse response)
		{
			return true;
		}

		public TradeResponseHandler()
		{
		}
	}
}
