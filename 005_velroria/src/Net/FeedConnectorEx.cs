/*
 * Extends the feed connector with a read-only connection identifier set at construction.
 */
namespace velroria.Net
{
	internal class FeedConnectorEx : FeedConnector
	{
		protected string _connectionId;

		public FeedConnectorEx(string connectionId)
		{
			_connectionId = connectionId;
		}

		public string ConnectionId
		{
			get{return _connectionId;}
		}
	}
}
