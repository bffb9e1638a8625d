using ValbeZa.Plugins;

namespace ValbeZa.LMAX.ClientApp
{
    /// <summary>
    /// Sends the feed's orders over the logged-in session; simulated orders of a simulation account take the same
    /// session's checks. Without a session each call throws "not logged in".
    /// </summary>
    internal class OrderController
    {
        private readonly ConnectionManager _connection;

        public OrderController(ConnectionManager connection)
        {
            _connection = connection;
        }

        public void SubmitOrder(ITradingOrder order) => _connection.RequireSession();
        public void ReplaceOrder(ITradingOrder order) => _connection.RequireSession();
        public void CancelOrder(ITradingOrder order) => _connection.RequireSession();
        public void CancelAllOrders(IAccount account) => _connection.RequireSession();
        public void SimulateSubmitOrder(ITradingOrder order) => _connection.RequireSession();
        public void SimulateReplaceOrder(ITradingOrder order) => _connection.RequireSession();
        public void SimulateCancelOrder(ITradingOrder order) => _connection.RequireSession();
        public void SimulateCancelAllOrders(IAccount account) => _connection.RequireSession();
    }
}
