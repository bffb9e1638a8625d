/*
 * Extends the base order request with a symbol, exchange, price and quantity. Each is kept in a
 * private field behind a get and set method pair that stores the value as given, without checks.
 */
namespace OrderRequests
{
    using Newtonsoft.Json;
    using ValbeZa.Tradier;

    internal class OrderRequest
        : Trading.Orders.OrderRequest
    {
        private string symbol;
        private string exchange;
        /// <summary>
        /// Price and quantity start at zero, so an unset value reads the same as an explicit zero.
        /// </summary>
        private double price;
        private double quantity;

        public OrderRequest(string accountId, string orderNumber)
            : base(accountId, orderNumber)
        {
        }


        public string GetSymbol() => this.symbol;

        public void SetSymbol(string value)
        {
            this.symbol = value;
        }

        public string GetExchange() => this.exchange;

        public void SetExchange(string value)
        {
            this.exchange = value;
        }

        public double GetPrice() => this.price;

        public void SetPrice(double value)
        {
            this.price = value;
        }

        public double GetQuantity() => this.quantity;

        public void SetQuantity(double value)
        {
            this.quantity = value;
        }

        public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;

        /// <summary>
        /// Overrides Init with no setup, so the base class's Init does not run.
        /// </summary>
        public override void Init()
        {
        }
    }
}
