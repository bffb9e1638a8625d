/*
 * Holds the settings and state of one connection: its datafeed manager and connect parameters, the
 * accounts reached through it, and flags for its broker and datafeed roles. Equality uses the id
 * plus the name, the hash uses the id alone, and ordering uses the name under the current culture,
 * then the id.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public class AccountConnection : IComparable<AccountConnection>
	{
		/// <summary>
		/// Created once and never reassigned, and Accounts returns this same list, so callers
		/// change the accounts in place.
		/// </summary>
		private readonly List<IAccount> _Accounts = new List<IAccount>();

		public int Id { get; set; }

		public IDatafeedManager DatafeedManager { get; set; }

		public string ConnectionName { get; set; }

		public DatafeedConnectParameters DatafeedParameters { get; set; }

		public List<IAccount> Accounts => this._Accounts;

		public bool IsActiveDataFeedProvider { get; set; }

		public bool IsActiveBroker { get; set; }

		public string MasterBroker { get; set; }

		public InstrumentsFilter DatafeedInstrumentsFilter { get; set; }

		private InstrumentTypes DatafeedInstrumentsFilterTypes(string value)
		{
			return default(InstrumentTypes);
		}

		private IEnumerable<Exchanges> DatafeedInstrumentsFilterExchanges(string value)
		{
			return null;
		}

		public bool IsConnectedAsBroker { get; set; }

		public bool IsConnectedAsDatafeed { get; set; }

		private bool IsConnectedAsDefaultBroker(string masterBroker)
		{
			return this.IsActiveBroker;
		}

		private object IsConnectedAsDefaultDatafeed(string masterBroker)
		{
			return null;
		}

		private void SetConnectedAsDefault(string masterBroker, object value)
		{
		}

		public override string ToString()
		{
			return this.ConnectionName;
		}

		/// <summary>
		/// Connections are equal when they have the same id and name.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as AccountConnection;
			return other != null && this.Id == other.Id && this.ConnectionName == other.ConnectionName;
		}

		public override int GetHashCode()
		{
			// Hashing only Id stays consistent with Equals, since equal connections always share
			// an Id.
			return this.Id;
		}

		/// <summary>
		/// Connections sort by name, then by id.
		/// </summary>
		public int CompareTo(AccountConnection other)
		{
			// A null other sorts before any connection.
			if (other == null)
				return 1;
			var byName = string.Compare(this.ConnectionName, other.ConnectionName, StringComparison.CurrentCulture);
			// Example: "Alpha" with id 5 sorts before "Beta" with id 1, while two connections
			// named "Alpha" order by id, 2 before 7.
			return byName != 0 ? byName : this.Id.CompareTo(other.Id);
		}
	}
}
