using System;

namespace velroria
{
	/// <summary>
	/// ClientEx class, this is used by derived classes that handle specific data feed extentions.
	/// </summary>
	public class ClientEx : Client, IFeedClientEx
	{
		protected string _connectionId;

		public ClientEx(string connectionId)
		{
			_connectionId = connectionId;
		}

		/// <summary>
		/// ConnectionId property.
		/// </summary>
		public string ConnectionId
		{
			get { return _connectionId; }
		}

		/// <summary>
		/// Extension clients accept only FILTERED, so the base registration logic never runs for
		/// them; any other value throws.
		/// </summary>
		protected override void SetFilter(Filter filter)
		{
			if (filter != Filter.FILTERED)
				throw new Exception("Client extension objects only allow Filtered value");
		}
	}
}
